/*
 * Builds a throw-away copy of the site and runs it for the tests. The constructor copies src into
 * a temporary folder and makes a new SQLite database from schema.sql. It then rewrites nginx.conf
 * onto two free loopback ports, starts the FastCGI server and nginx, and polls gettime until the
 * site answers. Tests seed data straight into the database with Exec, Insert, AddUser and
 * AddRound, and call pages with Send or Get, which log in by cookie. Dispose stops both servers
 * and deletes the folder. xUnit builds one fixture for the whole site collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

/// <summary>
/// Serves a copy of the built site as start.sh does (nginx.conf in front of Mono's FastCGI
/// server) on loopback ports of its own, with a fresh database made from the schema.
/// </summary>
public class SiteFixture : IDisposable
{
    /// <summary>
    /// The site's copy; tests read the XML files the site writes from here.
    /// </summary>
    public readonly string Root;
    private readonly string work;
    private readonly string baseUrl;
    private readonly Process fastcgi;
    private readonly Process nginx;
    /// <summary>
    /// Redirects are not followed, so tests see 302 answers. Cookies are not kept, so each request
    /// carries only the login cookie that Send adds.
    /// </summary>
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });

    public SiteFixture()
    {
        string repo = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test binaries to the first folder that holds nginx.conf, which is
        // taken as the repository root.
        while (!File.Exists(Path.Combine(repo, "nginx.conf")))
        {
            repo = Path.GetDirectoryName(repo);
        }
        work = Path.Combine(Path.GetTempPath(), "auction-tests-" + Guid.NewGuid().ToString("N"));
        Root = Path.Combine(work, "site");
        // The copy leaves out databases and written XML folders, so every run starts empty;
        // ActionXml is then made anew because bids write there.
        CopyDirectory(Path.Combine(repo, "src"), Root);
        Directory.CreateDirectory(Path.Combine(Root, "Action/ActionXml"));
        Directory.CreateDirectory(Path.Combine(work, "tmp"));
        // Runs before the servers start; opening the connection creates auction.db at the path the
        // site uses.
        Exec(File.ReadAllText(Path.Combine(Root, "App_Data/schema.sql")));

        // The two ports are found free now but are only taken later, by the servers.
        int httpPort = FreePort(), fastcgiPort = FreePort();
        // Only these two addresses are replaced, so nginx.conf must contain them literally for the
        // copy to move to the new ports.
        string conf = File.ReadAllText(Path.Combine(repo, "nginx.conf"))
            .Replace("127.0.0.1:8080", "127.0.0.1:" + httpPort)
            .Replace("127.0.0.1:9000", "127.0.0.1:" + fastcgiPort);
        File.WriteAllText(Path.Combine(work, "nginx.conf"), conf);
        fastcgi = Start("fastcgi-mono-server4 /applications=/:" + Root + "/ /socket=tcp:127.0.0.1:" + fastcgiPort, "fastcgi.log");
        nginx = Start("nginx -e stderr -p " + work + " -c " + work + "/nginx.conf", "nginx.log");
        baseUrl = "http://127.0.0.1:" + httpPort + "/Action/";
        // Up to 120 tries half a second apart, about a minute. A refused connection surfaces from
        // Result as an AggregateException and counts as not up yet.
        for (int i = 0; i < 120; i++)
        {
            try
            {
                if (Send(new HttpRequestMessage(HttpMethod.Get, "DataComm.aspx?menu=gettime"), 0).StatusCode == HttpStatusCode.OK)
                {
                    return;
                }
            }
            catch (AggregateException)
            {
            }
            Thread.Sleep(500);
        }
        // The message names the work folder, where the two logs are kept.
        throw new Exception("the site did not start: see " + work);
    }

    /// <summary>
    /// A recursive copy that skips .db files and any folder named obj, ActionXml or action, at any
    /// depth.
    /// </summary>
    private static void CopyDirectory(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            if (!file.EndsWith(".db"))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            string name = Path.GetFileName(dir);
            if (name != "obj" && name != "ActionXml" && name != "action")
            {
                CopyDirectory(dir, Path.Combine(to, name));
            }
        }
    }

    /// <summary>
    /// Binding port 0 lets the system choose a free port, which is read and then released at once.
    /// </summary>
    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private Process Start(string command, string log)
    {
        // exec makes the shell become the server, so the Process's Id is the server's own and the
        // kill in Dispose reaches it. Output and errors go to the named log in the work folder.
        return Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exec " + command + " > " + work + "/" + log + " 2>&1\"") { UseShellExecute = false });
    }

    public void Dispose()
    {
        foreach (Process process in new[] { nginx, fastcgi })
        {
            // kill sends the default termination signal; each server is then given up to ten
            // seconds to exit.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(10000);
        }
        // Deletes the copy, the database and the logs together.
        Directory.Delete(work, true);
    }

    /// <summary>Runs SQL on the site's database; values are @p0, @p1, ...</summary>
    public object Exec(string sql, params object[] values)
    {
        // Each call opens its own connection to the database file the site uses and closes it on
        // return.
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + Root + "/App_Data/auction.db"))
        {
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            // Returns the first column of the first row, which Insert uses to read
            // last_insert_rowid.
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>Inserts a row of these columns and values, and returns its ID.</summary>
    public int Insert(string table, string columns, params object[] values)
    {
        // Builds one placeholder per value: three values give @p0,@p1,@p2, which Exec binds in
        // order.
        string names = "";
        for (int i = 0; i < values.Length; i++)
        {
            names += (i > 0 ? "," : "") + "@p" + i;
        }
        // The SELECT runs on the same connection, so last_insert_rowid is this row's ID.
        return Convert.ToInt32(Exec("INSERT INTO " + table + " (" + columns + ") VALUES (" + names + "); SELECT last_insert_rowid();", values));
    }

    /// <summary>A user named "u" + its ID with the password "pw"; set is an UPDATE's SET clause.</summary>
    public int AddUser(string set = "Status=0", params object[] values)
    {
        // Starts the user with a purse of 100 and 50 points. The name needs the ID, so a second
        // statement sets it together with the caller's SET clause.
        int id = Insert("UserInfo", "Password,DummyPurse,UserPoint", "pw", 100.0, 50);
        Exec("UPDATE UserInfo SET UserName='u'||UserID, " + set + " WHERE UserID=" + id, values);
        return id;
    }

    /// <summary>
    /// A running round of a new product "Product" + its ID, at price 10, step 0.5, DepVal 2,
    /// Timedown 10, ending in an hour; set is an UPDATE's SET clause.
    /// </summary>
    public int AddRound(string set = "ComState=1", params object[] values)
    {
        int product = Insert("Product", "ShiPrice,LinPrice", 1999.0, 1500.0);
        Exec("UPDATE Product SET Proname='Product'||ID WHERE ID=" + product);
        int id = Insert("Compete", "ShopId,ComState,InitPrice,AddPrice,DepVal,Timedown,EndTime", product, 1, 10.0, 0.5, 2, 10, DateTime.Now.AddHours(1));
        // The SET clause runs after the defaults, so a caller's ComState or any other value
        // overrides them.
        Exec("UPDATE Compete SET CompeteXmlName='Action/ActionXml/'||ID||'.config', " + set + " WHERE ID=" + id, values);
        return id;
    }

    /// <summary>Sends the request to a page of /Action/, logged in as this user when userId > 0.</summary>
    public HttpResponseMessage Send(HttpRequestMessage request, int userId, string password = "pw")
    {
        // Request URIs are given relative to /Action/.
        request.RequestUri = new Uri(baseUrl + request.RequestUri.OriginalString);
        if (userId > 0)
        {
            // The site reads the login from this cookie; none is added for userId 0 or below.
            request.Headers.Add("Cookie", "UserState=UserName=u" + userId + "&Password=" + password);
        }
        // Blocks on the send; a failed connection throws an AggregateException.
        return client.SendAsync(request).Result;
    }

    public string Get(string page, int userId = 0, string password = "pw")
    {
        // Returns the body text whatever the status code.
        return Send(new HttpRequestMessage(HttpMethod.Get, page), userId, password).Content.ReadAsStringAsync().Result;
    }
}

/// <summary>
/// Binds SiteFixture to the collection site, so its test classes share one fixture and, being in
/// one collection, do not run in parallel.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
}
