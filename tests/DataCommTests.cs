/*
 * Drives DataComm.aspx over HTTP against the shared SiteFixture site. Each test checks the text a
 * menu answers and what it leaves in the database and in the XML files under Action. Every test
 * makes its own users and rounds with AddUser and AddRound, so the tests need no order among
 * themselves. Bid answers are short codes: 8 for an accepted bid, and the refusal codes pinned
 * down in SubRefusesWhoMayNotBid.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[Collection("site")]
public class DataCommTests
{
    /// <summary>
    /// Shared by every class in the site collection, so the server, database and files persist from
    /// one test to the next.
    /// </summary>
    private readonly SiteFixture site;

    public DataCommTests(SiteFixture site)
    {
        this.site = site;
    }

    /// <summary>
    /// Places a bid in the given round; user 0 sends no login cookie.
    /// </summary>
    private string Bid(int round, int user)
    {
        return site.Get("DataComm.aspx?menu=sub&op=1&id=" + round, user);
    }

    /// <summary>
    /// Reads one value of a row, keyed by UserID in UserInfo and by ID in every other table. Column
    /// and table are pasted into the SQL; only the id is a parameter.
    /// </summary>
    private object Value(string column, string table, int id)
    {
        return site.Exec("SELECT " + column + " FROM " + table + " WHERE " + (table == "UserInfo" ? "UserID" : "ID") + "=@p0", id);
    }

    [Fact]
    public void GettimeAnswersTheServerTime()
    {
        DateTime time = DateTime.Parse(site.Get("DataComm.aspx?menu=gettime"));
        // The one-minute window on each side allows for the time the request takes.
        Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
    }

    [Fact]
    public void LoginAnswersWhetherTheCookieNamesAUser()
    {
        int user = site.AddUser();
        // Answers 1 when the cookie's name and password match a user, and -1 with no cookie or
        // with a wrong password.
        Assert.Equal("1", site.Get("DataComm.aspx?menu=login", user));
        Assert.Equal("-1", site.Get("DataComm.aspx?menu=login"));
        Assert.Equal("-1", site.Get("DataComm.aspx?menu=login", user, "wrong"));
    }

    [Fact]
    public void PaulCopiesTheRoundAsBoughtByTheUser()
    {
        int user = site.AddUser();
        int round = site.AddRound("DepVal=7");

        int copy = int.Parse(site.Get("DataComm.aspx?menu=paul&id=" + round, user));

        Assert.NotEqual(round, copy);
        // SQLite's || joins the columns into one text, and reals keep a trailing .0. The copy is
        // state 4 and ShopState 2 with price 0, has the user as last bidder, and carries DepVal 7
        // over from the original round.
        Assert.Equal("4|2|0.0|" + user + "|7", site.Exec("SELECT ComState||'|'||ShopState||'|'||InitPrice||'|'||LastUserID||'|'||DepVal FROM Compete WHERE ID=@p0", copy));
        Assert.Equal("-1", site.Get("DataComm.aspx?menu=paul&id=" + round));
    }

    [Fact]
    public void SubRecordsTheBidAndChargesThePurse()
    {
        int user = site.AddUser();
        int round = site.AddRound();
        // Read before the bid so the new end can be checked as moved on by Timedown, which
        // AddRound sets to 10 seconds.
        DateTime end = Convert.ToDateTime(Value("EndTime", "Compete", round));

        Assert.Equal("8", Bid(round, user));

        // The bid records price 10 plus the step 0.5, the loopback address the test client
        // connects from, and a remark containing the round's ID.
        Assert.Equal("10.5|127.0.0.1|第" + round + "期商品出价|" + user, site.Exec("SELECT BidPrice||'|'||IP||'|'||Remark||'|'||UserId FROM CompleteHistory WHERE CompeteID=@p0", round));
        Assert.Equal(user + "|10.5|1", site.Exec("SELECT LastUserID||'|'||InitPrice||'|'||ComPeteCount FROM Compete WHERE ID=@p0", round));
        Assert.Equal(end.AddSeconds(10), Convert.ToDateTime(Value("EndTime", "Compete", round)));
        // DepVal 2 at the rate 1:1, UserVal 1 and Userpoint 2: credit 2, exp and points 4.
        Assert.Equal("98.0|2|4|50", site.Exec("SELECT DummyPurse||'|'||UserCreit||'|'||UserExp||'|'||UserPoint FROM UserInfo WHERE UserID=@p0", user));
        Assert.Equal(4L, site.Exec("SELECT Points FROM PointRecord WHERE UserId=@p0", user));
        // The bid rewrites both the round's own file and the Directory.config index.
        Assert.Contains("<LastUserID>" + user + "</LastUserID>", File.ReadAllText(site.Root + "/Action/ActionXml/" + round + ".config"));
        Assert.Contains("<AcitionFileName>Action/ActionXml/" + round + ".config</AcitionFileName>", File.ReadAllText(site.Root + "/Action/ActionXml/Directory.config"));
    }

    [Fact]
    public void SubInPointsChargesThePointsOnly()
    {
        int user = site.AddUser();
        int round = site.AddRound("AucType=1");

        Assert.Equal("8", Bid(round, user));

        // AucType 1 charges DepVal 2 in points, taking UserPoint from 50 to 48; the purse stays at
        // 100 and no experience is given.
        Assert.Equal("100.0|0|48", site.Exec("SELECT DummyPurse||'|'||UserExp||'|'||UserPoint FROM UserInfo WHERE UserID=@p0", user));
    }

    [Fact]
    public void SubUnderTheNewRuleAddsTheExtraStepAndChargeWhenTheCountReachesTimes()
    {
        int user = site.AddUser(), next = site.AddUser();
        int round = site.AddRound("AucExecType=1, Times=2, ComPeteCount=2, AddPrice=1, AddMShPrice=0.5, AddMPointVal=3");

        // First bid: ComPeteCount equals Times. The price rises by AddPrice 1 plus AddMShPrice 0.5
        // to 11.5, and the purse pays DepVal 2 plus AddMPointVal 3, going from 100 to 95.
        Assert.Equal("8", Bid(round, user));
        Assert.Equal(11.5, Value("InitPrice", "Compete", round));
        Assert.Equal(95.0, Value("DummyPurse", "UserInfo", user));

        // Second bid: the count has moved past Times, so only the plain step and charge apply:
        // 11.5 to 12.5, and 100 to 98.
        Assert.Equal("8", Bid(round, next));
        Assert.Equal(12.5, Value("InitPrice", "Compete", round));
        Assert.Equal(98.0, Value("DummyPurse", "UserInfo", next));
    }

    [Fact]
    public void SubOnManyRoundsAtOnceKeepsEachInTheDirectory()
    {
        // Lifts the client's connection limit and the thread pool's floor to 25, so each wave's
        // bids reach the server together instead of queuing.
        ServicePointManager.DefaultConnectionLimit = 25;
        ThreadPool.SetMinThreads(25, 25);
        // Six waves of 25 bids at DepVal 2 cost 300, which this purse covers.
        int user = site.AddUser("DummyPurse=1000");
        for (int wave = 0; wave < 6; wave++)
        {
            int[] rounds = new int[25];
            for (int i = 0; i < rounds.Length; i++)
            {
                rounds[i] = site.AddRound();
            }
            // Task.Run starts every bid at once; Result below blocks until each one answers.
            Task<string>[] bids = rounds.Select(round => Task.Run(() => Bid(round, user))).ToArray();

            Assert.All(bids, bid => Assert.Equal("8", bid.Result));
            string directory = File.ReadAllText(site.Root + "/Action/ActionXml/Directory.config");
            // Each round must still be listed after all the concurrent rewrites of the shared
            // Directory.config.
            Assert.All(rounds, round => Assert.Contains("<ID>" + round + "</ID>", directory));
        }
    }

    [Fact]
    public void SubRefusesWhoMayNotBid()
    {
        int user = site.AddUser();
        // User 0 means no cookie and is answered 0; a Status 1 user gets 3; a round ID with no row
        // gets 2.
        Assert.Equal("0", Bid(site.AddRound(), 0));
        Assert.Equal("3", Bid(site.AddRound(), site.AddUser("Status=1")));
        Assert.Equal("2", Bid(999999, user));
        // A round that is not running gets 4, one past its EndTime gets 11, and a bid by the
        // round's current last bidder gets 7.
        Assert.Equal("4", Bid(site.AddRound("ComState=0"), user));
        Assert.Equal("11", Bid(site.AddRound("EndTime=@p0", DateTime.Now.AddSeconds(-1)), user));
        Assert.Equal("7", Bid(site.AddRound("LastUserID=@p0", user), user));

        int buyer = site.AddUser();
        // Five orders reach the limit of 5 that menu ShopNum reports, so this buyer gets 10.
        for (int i = 0; i < 5; i++)
        {
            site.Insert("OrderList", "UserID", buyer);
        }
        Assert.Equal("10", Bid(site.AddRound(), buyer));

        // A round with UserType 3 refuses a GroupID 1 user with 9.
        Assert.Equal("9", Bid(site.AddRound("UserType='3'"), site.AddUser("GroupID=1")));

        int winner = site.AddUser();
        // The winner already holds a won round (ComState 2), which a round with UserType -1
        // refuses with 6.
        site.AddRound("ComState=2, LastUserID=@p0", winner);
        Assert.Equal("6", Bid(site.AddRound("UserType='-1'"), winner));

        // A purse of 1, or 1 point in a points round, cannot cover DepVal 2, so the answer is 1.
        Assert.Equal("1", Bid(site.AddRound(), site.AddUser("DummyPurse=1")));
        Assert.Equal("1", Bid(site.AddRound("AucType=1"), site.AddUser("UserPoint=1")));
    }

    [Fact]
    public void SubRefusesTheSameUserAgainWithinTwoSeconds()
    {
        int first = site.AddUser(), second = site.AddUser();
        int round = site.AddRound();

        Assert.Equal("8", Bid(round, first));
        Assert.Equal("8", Bid(round, second));
        // Another user bid in between, so this is not the last-bidder case 7 but the repeat within
        // two seconds, answered 5.
        Assert.Equal("5", Bid(round, first));
    }

    [Fact]
    public void SetSavesTheProxyAndGetComSecAndSetSecStateShowAndSwitchIt()
    {
        int user = site.AddUser();
        int round = site.AddRound();

        // Set answers 1 and stores the proxy's maximum price and number of times in a file per
        // round and per user under action/Secu.
        Assert.Equal("1", site.Get("DataComm.aspx?menu=set&price=20&times=3&id=" + round, user));
        Assert.Contains("<MaxPrice>20</MaxPrice>", File.ReadAllText(site.Root + "/action/Secu/" + round + "/" + user + ".config"));
        // getComSec renders the stored proxy as an HTML table with a link that switches its state.
        Assert.Equal("<table id='list'><tr><td>最高价</td><td>次数</td><td>状态</td><td>操作</td></tr><tr><td>20.00</td><td>3</td><td>启用</td><td><a  href='javascript:void(0)' onclick='setSecState(" + round + ",1)'>停用</a></td></tr></table>",
            site.Get("DataComm.aspx?menu=getComSec&cid=" + round, user));

        // Type 1 writes State 1 into the file and answers 0; the table then offers the opposite
        // switch, setSecState with 0.
        Assert.Equal("0", site.Get("DataComm.aspx?menu=setSecState&type=1&id=" + round, user));
        Assert.Contains("<State>1</State>", File.ReadAllText(site.Root + "/action/Secu/" + round + "/" + user + ".config"));
        Assert.Contains("<td>停用</td><td><a  href='javascript:void(0)' onclick='setSecState(" + round + ",0)'>启用</a>", site.Get("DataComm.aspx?menu=getComSec&cid=" + round, user));

        // With no login setSecState answers -1; for a round where the user has no proxy it answers
        // 1.
        Assert.Equal("-1", site.Get("DataComm.aspx?menu=setSecState&type=0&id=" + round));
        Assert.Equal("1", site.Get("DataComm.aspx?menu=setSecState&type=0&id=" + site.AddRound(), user));
    }

    [Fact]
    public void SetRefusesWhoMayNotHaveAProxy()
    {
        // Refusal codes of set: -5 without login, -2 for Status 1 and -1 for a purse of 59. It
        // gives -3 and -6 for the same group and winner cases as bidding, and -4 for a round whose
        // price is 11.5.
        string set = "DataComm.aspx?menu=set&price=20&times=3&id=";
        int round = site.AddRound();
        Assert.Equal("-5", site.Get(set + round));
        Assert.Equal("-2", site.Get(set + round, site.AddUser("Status=1")));
        Assert.Equal("-1", site.Get(set + round, site.AddUser("DummyPurse=59")));
        Assert.Equal("-3", site.Get(set + site.AddRound("UserType='3'"), site.AddUser("GroupID=1")));
        int winner = site.AddUser();
        site.AddRound("ComState=2, LastUserID=@p0", winner);
        Assert.Equal("-6", site.Get(set + site.AddRound("UserType='-1'"), winner));
        Assert.Equal("-4", site.Get(set + site.AddRound("InitPrice=11.5"), site.AddUser()));
    }

    [Fact]
    public void SubmitTellsTheWinnerFromTheOthers()
    {
        int winner = site.AddUser(), other = site.AddUser();
        int round = site.AddRound("LastUserID=@p0", winner);

        // submit answers the last bidder's name, then Sec for that bidder and Fail for anyone
        // else.
        Assert.Equal("u" + winner + "|Sec", site.Get("DataComm.aspx?menu=submit&id=" + round, winner));
        Assert.Equal("u" + winner + "|Fail", site.Get("DataComm.aspx?menu=submit&id=" + round, other));
    }

    [Fact]
    public void GetTimeListsTheRoundsWithTheirLastBidder()
    {
        int nick = site.AddUser(), plain = site.AddUser();
        site.Insert("Uinfo", "UserID,HoneyName", nick, "Nick");
        DateTime end = new DateTime(2030, 1, 2, 3, 4, 5);
        int first = site.AddRound("LastUserID=@p0, EndTime=@p1", nick, end);
        int second = site.AddRound("LastUserID=@p0, InitPrice=3", plain);
        int third = site.AddRound("ComState=2");

        // The ID list ends in a comma; the answer is the round list and a server time joined by
        // |||.
        string[] answer = site.Get("DataComm.aspx?menu=GetTime&id=" + first + "," + second + "," + third + ",").Split(new[] { "|||" }, StringSplitOptions.None);

        // Each round reads ID|time|name|price. A HoneyName from Uinfo replaces the user name, and
        // a user without one shows the user name. The stopped third round, with no LastUserID set,
        // shows a dash and a time from the last minute.
        string[] rounds = answer[0].Split(',');
        Assert.Equal(first + "|" + end + "|Nick|10.00", rounds[0]);
        Assert.StartsWith(second + "|", rounds[1]);
        Assert.EndsWith("|u" + plain + "|3.00", rounds[1]);
        Assert.Matches("^" + third + "\\|.+\\|-\\|10\\.00$", rounds[2]);
        Assert.InRange(DateTime.Parse(rounds[2].Split('|')[1]), DateTime.Now.AddMinutes(-1), DateTime.Now);
        Assert.InRange(DateTime.Parse(answer[1]), DateTime.Now.AddMinutes(-1), DateTime.Now);
        // When no listed round exists, the whole answer is 0.
        Assert.Equal("0", site.Get("DataComm.aspx?menu=GetTime&id=999999,"));
    }

    [Fact]
    public void ShopNumAnswersTheLimitAndTheUsersOrders()
    {
        int user = site.AddUser();
        site.Insert("OrderList", "UserID", user);
        site.Insert("OrderList", "UserID", user);

        // Answers the order limit 5 and this user's order count 2, with an empty field between
        // them.
        Assert.Equal("5||2", site.Get("DataComm.aspx?menu=ShopNum", user));
    }
}
