/*
 * Serves a page requested by script, which picks an action through the menu query value and
 * answers with a short status code or a text fragment for an auction front end. The main path is a
 * bid: login, auction state, deadline, group, order limit and balance checks run first; then a
 * history row is inserted and the auction's lead user, price, count and end time are saved. After
 * that the bidder is charged in points or purse, and both the auction's XML snapshot and the
 * shared directory file are rewritten. Other branches clone an auction for a fixed-price purchase,
 * report end times and prices for a list of auctions, and keep each user's proxy-bid settings as
 * small XML files under action/Secu/<auction id>/<user id>.config. Configured limits are read from
 * ../Config/ComeSendList.config on each call, and the static DirectoryLock is the only state
 * shared between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Data;
using System.IO;
using EvreTix.BLL;
using EvreTix.Model;
using System.Text;
using EvreTix.Common;
using EvreTix.Components;
public partial class Action_DataComm : System.Web.UI.Page
{
    /// <summary>
    /// Business objects are fields of the page, so each request builds its own set.
    /// </summary>
    B_User buser = new B_User();
    B_Compete bcompete = new B_Compete();
    B_CompleteHistory bcomhistory = new B_CompleteHistory();
    B_CompSecretary bcomsec = new B_CompSecretary();
    B_Product bproduct = new B_Product();
    B_Group bgroup = new B_Group();
    B_OrderList border = new B_OrderList();
    B_PointRecord bpointre = new B_PointRecord();
    /// <summary>
    /// Static, so it is shared by every request in the application; it serializes the
    /// read-rebuild-write of Directory.config in EditCompeteXML so concurrent bids in this process
    /// do not interleave their rewrites.
    /// </summary>
    static readonly object DirectoryLock = new object();
    protected void Page_Load(object sender, EventArgs e)
    {
        // When menu is absent, no branch matches and the response is empty.
        string Menu = Request.QueryString["menu"];
        #region 获取服务器时间
        if (!string.IsNullOrEmpty(Menu) && Menu == "gettime")
        {
            // Writes DateTime.Now in the server's default culture format, with no other text.
            Response.Write(DateTime.Now);
        }
        #endregion
        #region 检测登录
        else if (!string.IsNullOrEmpty(Menu) && Menu == "login")
        {
            // Answers 1 for a logged-in user with a positive ID and -1 otherwise; Response.End
            // ends the request at once.
            M_UserInfo mul = buser.GetLogin();
            if (mul != null && mul.UserID > 0)
            {
                Response.Write("1");
                Response.End();
            }
            else
            {
                Response.Write("-1");
                Response.End();
            }
        }
        #endregion
        #region 一口价商品
        else if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "paul")
        {
            // Fixed-price branch: for a logged-in user, a copy of the chosen auction is inserted
            // as a new record bound to that user; anonymous callers get -1.
            M_UserInfo guserinfo = buser.GetLogin();
            if (guserinfo != null && guserinfo.UserID > 0)
            {
                int cid = DataConverter.CLng(Request.QueryString["id"]);
                M_Compete mcompete = bcompete.GetSelect(cid);
                // When the source auction is missing, nothing is written and the response is
                // empty.
                if (mcompete != null && mcompete.ID > 0)
                {
                    // Most settings are copied from the source, but the new record starts now with
                    // count 0, InitPrice 0, ComState 4, ShopState 2 and the caller as LastUserID;
                    // EndTime is kept from the source.
                    M_Compete mcom = new M_Compete();
                    mcom.AddMPointVal = mcompete.AddMPointVal;
                    mcom.AddMShPrice = mcompete.AddMShPrice;
                    mcom.AddMTimesCount = mcompete.AddMTimesCount;
                    mcom.AddPrice = mcompete.AddPrice;
                    mcom.AddTime = System.DateTime.Now;
                    mcom.AucExecType = mcompete.AucExecType;
                    mcom.AucType = mcompete.AucType;
                    mcom.AutoAction = mcompete.AutoAction;
                    mcom.BegionTime = System.DateTime.Now;
                    mcom.ComPeteCount = 0;
                    mcom.ComState = 4;
                    mcom.DepVal = mcompete.DepVal;
                    mcom.EndTime = mcompete.EndTime;
                    mcom.GuessXML = mcompete.GuessXML;
                    mcom.InitPrice = 0;
                    mcom.LastUserID = guserinfo.UserID;
                    mcom.ModeID = mcompete.ModeID;
                    mcom.NodeID = mcompete.NodeID;
                    mcom.NoticeTime = mcompete.NoticeTime;
                    mcom.OrderBy = mcompete.OrderBy;
                    mcom.PostPrice = mcompete.PostPrice;
                    mcom.ShopId = mcompete.ShopId;
                    mcom.ShopNum = mcompete.ShopNum;
                    mcom.ShopState = 2;
                    mcom.SperTime = mcompete.SperTime;
                    mcom.Timedown = mcompete.Timedown;
                    mcom.Times = mcompete.Times;
                    mcom.UserType = mcompete.UserType;
                    // Writes the new record's ID when the insert reports one above zero, otherwise
                    // 0.
                    int newid = bcompete.GetInsert(mcom);
                    if (newid > 0)
                    {
                        Response.Write(newid);
                        Response.End();
                    }
                    else
                    {
                        Response.Write("0");
                        Response.End();
                    }
                }
            }
            else
            {
                Response.Write("-1");
                Response.End();
            }
        }
        #endregion
        #region 提交出价信息
        else if (!string.IsNullOrEmpty(Menu) && Menu == "sub")
        {
            // Bid branch. Each rejection writes a code and calls Response.End, which ends the
            // request, so the first failing check decides the answer: 0 means not logged in, 3
            // means account status other than 0, and the auction checks below follow.
            M_UserInfo gUserInfo = buser.GetLogin();
            if (gUserInfo == null || gUserInfo.UserID <= 0)
            {
                Response.Write("0"); Response.End();
            }
            if (gUserInfo.Status != 0)
            {
                Response.Write("3");
                Response.End();
            }
            int cid = DataConverter.CLng(Request.QueryString["id"]);
            // This user's history entry for this auction, used below for the two-second repeat
            // check.
            M_CompleteHistory mcomehistory = bcomhistory.Select_ComidAndUserid(cid, gUserInfo.UserID);
            // Auctions returned for this user with the value 2; a non-empty result blocks auctions
            // whose UserType is -1.
            DataTable dtmcm = bcompete.GetSelect(gUserInfo.UserID, 2);
            M_Compete mcom = bcompete.GetSelect(cid);
            // chval is the deposit charged for this bid and chprice is the amount added to the
            // current price.
            double chval = 0;
            double chprice = 0;
            // Under AucExecType 1 the cost escalates. Once the count equals Times, both values
            // gain one step; once count divided by Times reaches AddMTimesCount, they gain that
            // quotient of steps, and this later rule overrides the earlier one. Example: DepVal 1,
            // AddMPointVal 0.5, Times 5, count 10 and AddMTimesCount 2 give 10/5 = 2, so chval = 1
            // + 0.5*2 = 2.
            if (mcom != null && mcom.AucExecType == 1)//新规则
            {
                chval = mcom.DepVal;
                chprice = mcom.AddPrice;
                if (mcom.Times == mcom.ComPeteCount)
                {
                    chval = mcom.DepVal + mcom.AddMPointVal;
                    chprice = mcom.AddPrice + mcom.AddMShPrice;
                }
                // An AddMTimesCount of 0 turns the multi-step rule off; the quotient counts how
                // many multiples of Times the bid count has reached.
                if (mcom.AddMTimesCount != 0 && (mcom.ComPeteCount / mcom.Times) >= mcom.AddMTimesCount)
                {
                    chval = mcom.DepVal + mcom.AddMPointVal * (mcom.ComPeteCount / mcom.Times);
                    chprice = mcom.AddPrice + mcom.AddMShPrice * (mcom.ComPeteCount / mcom.Times);
                }
            }
            else if (mcom != null)//原有规则
            {
                chval = mcom.DepVal;
                chprice = mcom.AddPrice;
            }
            bool checkinfo = true;
            // A missing auction answers 2.
            if (mcom != null && mcom.ID > 0)
            {
                // Only auctions in ComState 1 take bids; any other state answers 4.
                if (mcom.ComState != 1)
                {
                    checkinfo = false;
                    Response.Write("4");
                    Response.End();
                }
                // Answers 11 once the end time has passed.
                if (mcom.EndTime <= DateTime.Now)
                {
                    checkinfo = false;
                    Response.Write("11");
                    Response.End();
                }
                // Answers 7 when the caller already holds the lead, so a user cannot bid against
                // themselves.
                if (mcom.LastUserID == gUserInfo.UserID)
                {
                    checkinfo = false;
                    Response.Write("7");
                    Response.End();
                }
                // Answers 10 when the user's order count has reached the configured UserShopNum,
                // and also when that limit is zero or absent, because GetUserShopNum returns false
                // then.
                if (!GetUserShopNum(gUserInfo.UserID))
                {
                    checkinfo = false;
                    Response.Write("10");
                    Response.End();
                }
                if (mcomehistory != null && mcomehistory.ID > 0)
                {
                    // Answers 5 when the user's recorded bid on this auction is less than two
                    // seconds old.
                    if (mcomehistory.AddTime.AddSeconds(2) > System.DateTime.Now)
                    {
                        checkinfo = false;
                        Response.Write("5");
                        Response.End();
                    }
                }
                // UserType 0 and -1 are open to every group; any other value must equal the user's
                // GroupID as text, otherwise the answer is 9.
                if (mcom.UserType != "0" && mcom.UserType != "-1")
                {
                    if (mcom.UserType != gUserInfo.GroupID.ToString())
                    {
                        checkinfo = false;
                        Response.Write("9");
                        Response.End();
                    }
                }
                // For UserType -1, users who already have rows in the earlier lookup get 6.
                if (mcom.UserType == "-1" && dtmcm != null && dtmcm.Rows.Count > 0)
                {
                    checkinfo = false;
                    Response.Write("6");
                    Response.End();
                }
                // AucType 0 charges the purse and AucType 1 charges points; a balance below chval
                // answers 1 in either case.
                if (mcom.AucType == 0 && gUserInfo.DummyPurse < chval)
                {
                    checkinfo = false;
                    Response.Write("1");
                    Response.End();
                }
                if (mcom.AucType == 1 && gUserInfo.UserPoint < chval)
                {
                    checkinfo = false;
                    Response.Write("1");
                    Response.End();
                }
                // Reached only when no check ended the request.
                if (checkinfo == true)
                {
                    // The history row records the new price InitPrice + chprice, the bid type
                    // taken from the op query value, and the caller's IP.
                    M_CompleteHistory mch = new M_CompleteHistory();
                    mch.AddTime = DateTime.Now;
                    mch.ShopId = mcom.ShopId;
                    mch.BidPrice = mcom.InitPrice + chprice;
                    mch.BidType = DataConverter.CLng(Request.QueryString["op"]);
                    mch.ComeType = mcom.AucType;
                    mch.CompeteID = cid;
                    mch.CouType = "扣值";
                    mch.CState = 1;
                    mch.IP = HttpContext.Current.Request.UserHostAddress;
                    mch.Remark = "第" + mcom.ID + "期商品出价";
                    mch.UserId = buser.GetLogin().UserID;
                    bcomhistory.GetInsert(mch);
                    //------修改相关信息
                    mcom.LastUserID = buser.GetLogin().UserID;
                    mcom.InitPrice = mcom.InitPrice + chprice;
                    mcom.ComPeteCount = mcom.ComPeteCount + 1;
                    mcom.EndTime = mcom.EndTime.AddSeconds(mcom.Timedown);
                    bool blup = bcompete.GetUpdate(mcom.ID, buser.GetLogin().UserID, mcom.ComPeteCount, mcom.InitPrice, mcom.EndTime);
                    // Charges and rewards run only when the update succeeded; if it fails, nothing
                    // is written and the response is empty.
                    if (blup)
                    {
                        if (mcom.AucType == 1)
                        {
                            // Points are set to the balance read at login minus chval as converted
                            // by CLng, rather than decremented in storage.
                            buser.UpdateUserPoint(gUserInfo.UserPoint - DataConverter.CLng(chval), gUserInfo.UserID);
                        }
                        else
                        {
                            buser.MinusDummyPurse(gUserInfo.UserID, chval);
                            // Purse bids also earn credit and experience. DepVal is scaled by the
                            // money-to-purse exchange ratio from site config and converted by
                            // CLng, then multiplied by UserVal for credit and by Userpoint for
                            // experience. Example: DepVal 10, ratio 1, UserVal 2 and Userpoint 3
                            // give credit 20 and experience 30.
                            double cvalue = mcom.DepVal * (SiteConfig.UserConfig.MoneyExchangeDummyPurseByMoney / SiteConfig.UserConfig.MoneyExchangeDummyPurseByDummyPurse);
                            int crd = DataConverter.CLng(cvalue) * GetUserCredit();
                            int pva = GetUserPoint() * DataConverter.CLng(cvalue);
                            buser.UpdatePunch(gUserInfo.UserID, gUserInfo.UserCreit + crd);
                            buser.UpdateUserExp(gUserInfo.UserExp + pva, gUserInfo.UserID, gUserInfo.GroupID);

                            // A point record logs the experience just awarded, under the auction
                            // type label.
                            M_PointRecord mprd = new M_PointRecord();
                            mprd.AddTime = System.DateTime.Now;
                            mprd.Points = pva;
                            mprd.Remark = "您参与第" + mcom.ID + "期商品出价所获积分" + pva;
                            mprd.UserId = gUserInfo.UserID;
                            mprd.Type = "商品竞拍";
                            bpointre.GetInsert(mprd);
                        }
                        // Rewrites the auction snapshot and its directory entry from the saved
                        // record, then returns 8 as success.
                        GetCompeteXml(mcom.ID);
                        Response.Write("8");
                        Response.End();
                    }
                }
            }
            else
            {
                Response.Write("2");
                Response.End();
            }
        }
        #endregion
        #region 设置托管
        else if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "set")
        {
            // Proxy-bid setup. Codes: -5 not logged in, -2 account status other than 0, -1 purse
            // below price times count, -3 wrong group, -6 blocked for UserType -1, -4 maximum too
            // low, 1 saved.
            M_UserInfo gUserInfo = buser.GetLogin();
            if (gUserInfo == null || gUserInfo.UserID == 0)
            {
                Response.Write("-5"); Response.End();
            }
            int cid = DataConverter.CLng(Request.QueryString["id"]);
            double price = DataConverter.CDouble(Request.QueryString["price"]);
            int tims = DataConverter.CLng(Request.QueryString["times"]);
            if (gUserInfo.Status != 0)
            {
                Response.Write("-2");
                Response.End();
            }
            // Example: price 50 with times 3 needs a purse of at least 150.
            if (gUserInfo.DummyPurse < price * tims)//余额不足
            {
                Response.Write("-1");
                Response.End();
            }
            M_Compete mcompete = bcompete.GetSelect(cid);
            if (mcompete != null && mcompete.ID > 0)
            {
                DataTable dtmcm = bcompete.GetSelect(gUserInfo.UserID, 2);
                if (mcompete.UserType != "0" && mcompete.UserType != "-1")
                {
                    if (mcompete.UserType != gUserInfo.GroupID.ToString())
                    {
                        Response.Write("-3");
                        Response.End();
                    }
                }
                if (mcompete.UserType == "-1" && dtmcm != null && dtmcm.Rows.Count > 0)
                {
                    Response.Write("-6");
                    Response.End();
                }
                // The maximum must be at least 9 above the current price: with InitPrice 20, any
                // price below 29 is refused.
                if (mcompete.InitPrice + 9 > price)
                {
                    Response.Write("-4");
                    Response.End();
                }
                // Settings start enabled with State 0 and are stored under the auction's ID, which
                // is placed in ShopID.
                M_CompSecretary cse = new M_CompSecretary();
                cse.MaxPrice = price;
                cse.SetTime = System.DateTime.Now;
                cse.ShopID = mcompete.ID;
                cse.State = 0;
                cse.Times = tims;
                cse.UserID = gUserInfo.UserID;
                cse.UserName = gUserInfo.UserName;
                // AddCompeteSec writes the file, replacing any earlier settings this user stored
                // for this auction.
                AddCompeteSec(cse);
                Response.Write("1");
                Response.End();
            }
        }
        #endregion
        #region 启用托管
        else if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "setSecState")
        {
            // Toggles a stored proxy setting, using type as the new State: -1 when logged out, 0
            // when updated, 1 when the user has no usable settings file. The ID passes through
            // CLng, so the path segment is always numeric.
            string cid = DataConverter.CLng(Request.QueryString["id"]).ToString();
            int state = DataConverter.CLng(Request.QueryString["type"]);
            if (!buser.CheckLogin())
            {
                Response.Write("-1");
                Response.End();
            }
            else
            {
                M_UserInfo mu = buser.GetLogin();
                // The path is relative to the site root; DataSetToCompeteSecModel adds the
                // SiteMapath prefix.
                string filename = "/action/Secu/" + cid + "/" + mu.UserID + ".config";
                M_CompSecretary mcom = DataSetToCompeteSecModel(filename);
                if (mcom != null && mcom.UserID > 0)
                {
                    mcom.State = state;
                    CreateNewCompeteSec(mcom, filename);
                    Response.Write("0");
                    Response.End();
                }
                else
                {
                    Response.Write("1");
                    Response.End();
                }
            }
        }
        #endregion
        #region 查询托管信息
        // This starts a new if chain, so the branches after it are tested even when an earlier
        // branch ran; because every menu value differs, at most one branch in each chain matches.
        if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "getComSec")
        {
            if (buser.CheckLogin())
            {
                string cid = DataConverter.CLng(Request.QueryString["cid"]).ToString();
                string filename = "/action/Secu/" + cid + "/" + buser.GetLogin().UserID + ".config";
                // With no file, or with a file that yields no user, nothing is written.
                if (FileSystemObject.IsExist(SiteConfig.SiteMapath() + filename, FsoMethod.File))
                {
                    M_CompSecretary mcom = DataSetToCompeteSecModel(filename);
                    if (mcom != null && mcom.UserID > 0)
                    {
                        // State 0 shows as enabled with a link that sets 1, and State 1 the
                        // reverse, so the link always offers the opposite state.
                        string state = mcom.State == 0 ? "启用" : "停用";
                        string stateValue = mcom.State == 0 ? "<a  href='javascript:void(0)' onclick='setSecState(" + cid + ",1)'>停用</a>"
                          :
                          "<a  href='javascript:void(0)' onclick='setSecState(" + cid + ",0)'>启用</a>"
                          ;
                        // Returns an HTML table with MaxPrice formatted to two decimals, the
                        // count, the state and the toggle link.
                        Response.Write("<table id='list'><tr><td>最高价</td><td>次数</td><td>状态</td><td>操作</td></tr><tr><td>" + mcom.MaxPrice.ToString("0.00") + "</td><td>" + mcom.Times + "</td><td>" + state + "</td><td>" + stateValue + "</td></tr></table>");
                        Response.End();
                    }
                }
            }
        }
        #endregion
        #region 允许获拍者提交订单
        else if (!string.IsNullOrEmpty(Menu) && Menu == "submit")
        {
            // Reports the current leader's name followed by |Sec when the caller is that leader,
            // otherwise |Fail; a missing auction ends the request with an empty response.
            int cid = DataConverter.CLng(Request.QueryString["id"]);
            M_Compete mcompete = bcompete.GetSelect(cid);
            if (mcompete == null) { Response.End(); }
            mcompete.ComState = 2;
            M_UserInfo gUserInfo = buser.GetUserByUserID(mcompete.LastUserID);
            string gUserInfoName = "";
            // An unknown leader leaves the name empty, giving just |Sec or |Fail.
            if (gUserInfo != null && gUserInfo.UserID > 0)
            {
                gUserInfoName = gUserInfo.UserName;
            }
            if (buser.GetLogin().UserID == mcompete.LastUserID)
            {
                Response.Write(gUserInfoName + "|Sec");
            }
            else
            {
                Response.Write(gUserInfoName + "|Fail");
            }
        }
        #endregion
        #region 获取对应期的属性
        else if (!string.IsNullOrEmpty(Menu) && Menu == "GetTime")
        {
            // Takes a comma-separated ID list and drops one trailing comma before passing it to
            // GetSelect.
            string cid = Request.QueryString["id"];
            if (!string.IsNullOrEmpty(cid) && cid.Substring(cid.Length - 1) == ",")
            {
                cid = cid.Substring(0, cid.Length - 1);
            }
            DataTable dt = bcompete.GetSelect(cid);
            if (dt != null && dt.Rows.Count > 0)
            {
                string str = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row becomes id|end|name|price; rows are joined by commas, and the
                    // server time is appended after |||. For example:
                    // 7|end|name|12.30,8|end|name|5.00|||now.
                    if (DataConverter.CLng(dr["id"]) > 0)
                    {
                        int userid = DataConverter.CLng(dr["LastUserID"]);
                        string hjname = "";
                        M_UserInfo mu = buser.GetUserByUserID(userid);
                        M_Uinfo mui = buser.GetUserBaseByuserid(userid);
                        // The name prefers HoneyName, then UserName, then - when no user is found.
                        if (mui != null && !string.IsNullOrEmpty(mui.HoneyName))
                        {
                            hjname = mui.HoneyName;
                        }
                        if (string.IsNullOrEmpty(hjname))
                        {
                            if (mu != null && mu.UserID > 0)
                            {
                                hjname = mu.UserName;
                            }
                            else
                            {
                                hjname = "-";
                            }
                        }
                        // Auctions not in ComState 1 report the current time as their end.
                        DateTime endsource = DateTime.Now;
                        if (DataConverter.CLng(dr["comState"]) == 1)
                        {
                            endsource = DataConverter.CDate(dr["EndTime"].ToString());
                        }
                        str += dr["id"].ToString() + "|" + endsource + "|" + hjname + "|" + DataConverter.CDouble(dr["InitPrice"]).ToString("0.00") + ",";
                    }
                }
                if (str.Substring(str.Length - 1) == ",")
                {
                    str = str.Substring(0, str.Length - 1);
                }
                str = str + "|||" + System.DateTime.Now;
                Response.Write(str);
            }
            else
            {
                Response.Write("0");
            }
        }
        #endregion
        #region 返回商品剩余数量
        else if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "ShopNum")
        {
            // Answers the configured UserShopNum limit and the user's order count, separated by
            // ||; nothing is written when logged out.
            M_UserInfo gUserInfo = buser.GetLogin();
            if (gUserInfo != null)
            {
                int snum = GetShopNum();
                int uonum = GetUserNum(gUserInfo.UserID);
                Response.Write(snum.ToString() + "||" + uonum.ToString()); Response.End();
            }
        }
        #endregion
    }


    #region 生成和修改XML文件,根据编号进行查询数据
    /// <summary>
    /// 根据编号生成竞拍Xml文件
    /// </summary>
    /// <param name="cid"></param>
    private void GetCompeteXml(int cid)
    {
        // Builds a snapshot model from the saved auction and its product, writes it to the file
        // named by CompeteXmlName under the site root, and updates the directory entry; a missing
        // auction does nothing.
        M_Compete mcompete = bcompete.GetSelect(cid);

        if (mcompete != null && mcompete.ID > 0)
        {
            EvreTix.Components.M_CompeteXml comptexmlinfo = new EvreTix.Components.M_CompeteXml();
            M_Product mpro = bproduct.GetproductByid(mcompete.ShopId);
            // Product fields keep their defaults when the product is not found.
            if (mpro != null && mpro.ID > 0)
            {
                comptexmlinfo.ShopId = mpro.ID;
                comptexmlinfo.ShopName = mpro.Proname;
                // PaulPrice is filled from the product's LinPrice, the same value assigned to
                // LinPrice below.
                comptexmlinfo.PaulPrice = mpro.LinPrice;
                comptexmlinfo.ShiPrice = mpro.ShiPrice;
                comptexmlinfo.Isbest = mpro.Isbest;
                comptexmlinfo.Sales = mpro.Sales;
                comptexmlinfo.LinPrice = mpro.LinPrice;
                comptexmlinfo.FirstNodeID = mpro.FirstNodeID;
                comptexmlinfo.Thumbnails = mpro.Thumbnails;
                // The product's GuessXML is carried over only when the auction's GuessXML is "1"
                // and the product's GuessType is 3.
                if (mcompete.GuessXML == "1" && mpro.GuessType == 3)
                {
                    comptexmlinfo.GuessXML = mpro.GuessXML;
                }
            }
           
            comptexmlinfo.InitPrice = mcompete.InitPrice;
            comptexmlinfo.ID = mcompete.ID;
            comptexmlinfo.LastUserID = mcompete.LastUserID;
            comptexmlinfo.OrderID = mcompete.OrderID;
            comptexmlinfo.AddMPointVal = mcompete.AddMPointVal;
            comptexmlinfo.AddMShPrice = mcompete.AddMShPrice;
            comptexmlinfo.AddPrice = mcompete.AddPrice;
            comptexmlinfo.AddTime = mcompete.AddTime.ToString();
            comptexmlinfo.AucExecType = mcompete.AucExecType;
            comptexmlinfo.AucType = mcompete.AucType;
            comptexmlinfo.AutoAction = mcompete.AutoAction;
            comptexmlinfo.BegionTime = mcompete.BegionTime.ToString();
            comptexmlinfo.DepVal = mcompete.DepVal;
            comptexmlinfo.EndTime = mcompete.EndTime.ToString();
            comptexmlinfo.PostPrice = mcompete.PostPrice;
            comptexmlinfo.ShopNum = mcompete.ShopNum;
            comptexmlinfo.SperTime = mcompete.SperTime;
            comptexmlinfo.Timedown = mcompete.Timedown;
            comptexmlinfo.Times = mcompete.Times;
            comptexmlinfo.TimeTop = mcompete.TimeTop;
            comptexmlinfo.AddMTimesCount = mcompete.AddMTimesCount;
            comptexmlinfo.ComState = mcompete.ComState;
            comptexmlinfo.isStarSec = mcompete.isStarSec;
            comptexmlinfo.GuMaxPrice = mcompete.GuMaxPrice;
            comptexmlinfo.CompeteXmlName = mcompete.CompeteXmlName;
            comptexmlinfo.UserType = mcompete.UserType;
            comptexmlinfo.OrderBy = mcompete.OrderBy;
            comptexmlinfo.ComPeteCount = mcompete.ComPeteCount;
            comptexmlinfo.Pruse = mcompete.Pruse;
            comptexmlinfo.NodeID = mcompete.NodeID;
            // Leader display name, preferring HoneyName over UserName.
            comptexmlinfo.UserName = GetUsername(mcompete.LastUserID);
            // ShopGuess holds the auction's GuessXML text converted by CLng.
            comptexmlinfo.ShopGuess = DataConverter.CLng(mcompete.GuessXML);
            // The snapshot is written before the directory entry; only the directory write is
            // taken under DirectoryLock.
            SavaXml(comptexmlinfo, SiteConfig.SiteMapath() + mcompete.CompeteXmlName);
            EditCompeteXML(comptexmlinfo, SiteConfig.SiteMapath() + mcompete.CompeteXmlName);
        }
    }
    /// <summary>
    /// 保存Xml文件
    /// </summary>
    /// <param name="comptexmlinfo"></param>
    /// <param name="filePath"></param>
    private void SavaXml(EvreTix.Components.M_CompeteXml comptexmlinfo, string filePath)
    {
        // Serializes the model as a single-row table inside a DataSet named M_CompeteXml, with
        // every column typed as string; DataTable converts the non-string values assigned below to
        // text.
        DataSet ds = new DataSet("M_CompeteXml");
        DataTable dt = new DataTable();
        dt.Columns.Add("ID", typeof(string));
        dt.Columns.Add("ShopName", typeof(string));
        dt.Columns.Add("AucType", typeof(string));
        dt.Columns.Add("PaulPrice", typeof(string));
        dt.Columns.Add("AucExecType", typeof(string));
        dt.Columns.Add("DepVal", typeof(string));
        dt.Columns.Add("AddPrice", typeof(string));
        dt.Columns.Add("ShopId", typeof(string));
        dt.Columns.Add("ShopNum", typeof(string));
        dt.Columns.Add("Timedown", typeof(string));
        dt.Columns.Add("AutoAction", typeof(string));
        dt.Columns.Add("SperTime", typeof(string));
        dt.Columns.Add("Times", typeof(string));
        dt.Columns.Add("AddMShPrice", typeof(string));
        dt.Columns.Add("AddMPointVal", typeof(string));
        dt.Columns.Add("PostPrice", typeof(string));
        dt.Columns.Add("UserType", typeof(string));
        dt.Columns.Add("AddTime", typeof(string));
        dt.Columns.Add("BegionTime", typeof(string));
        dt.Columns.Add("EndTime", typeof(string));
        dt.Columns.Add("ComState", typeof(string));
        dt.Columns.Add("LastUserID", typeof(string));
        dt.Columns.Add("InitPrice", typeof(string));
        dt.Columns.Add("AddMTimesCount", typeof(string));
        dt.Columns.Add("ComPeteCount", typeof(string));
        dt.Columns.Add("OrderBy", typeof(string));
        dt.Columns.Add("TimeTop", typeof(string));
        dt.Columns.Add("isStarSec", typeof(string));
        dt.Columns.Add("GuMaxPrice", typeof(string));
        dt.Columns.Add("OrderID", typeof(string));
        dt.Columns.Add("Pruse", typeof(string));
        dt.Columns.Add("CompeteXmlName", typeof(string));
        dt.Columns.Add("GuessXML", typeof(string));
        dt.Columns.Add("ShopGuess", typeof(string));
        dt.Columns.Add("UserName", typeof(string));
        dt.Columns.Add("ModeID", typeof(string));
        dt.Columns.Add("NodeID", typeof(string));
        dt.Columns.Add("NoticeTime", typeof(string));
        dt.Columns.Add("FirstNodeID", typeof(string));
        dt.Columns.Add("Sales", typeof(string));
        dt.Columns.Add("Isbest", typeof(string));
        dt.Columns.Add("ShiPrice", typeof(string));
        dt.Columns.Add("LinPrice", typeof(string));
        dt.Columns.Add("Thumbnails", typeof(string));
        // The column set and order match CompeteModeltoDataSet, so both produce the same XML
        // layout.
        DataRow dr = dt.NewRow();
        dr["ID"] = comptexmlinfo.ID.ToString();
        dr["ShopName"] = comptexmlinfo.ShopName;
        dr["AucType"] = comptexmlinfo.AucType.ToString();
        dr["PaulPrice"] = comptexmlinfo.PaulPrice.ToString();
        dr["AucExecType"] = comptexmlinfo.AucExecType.ToString();
        dr["DepVal"] = comptexmlinfo.DepVal.ToString();
        dr["AddPrice"] = comptexmlinfo.AddPrice.ToString();
        dr["ShopId"] = comptexmlinfo.ShopId.ToString();
        dr["ShopNum"] = comptexmlinfo.ShopNum.ToString();
        dr["Timedown"] = comptexmlinfo.Timedown.ToString();
        dr["AutoAction"] = comptexmlinfo.AutoAction.ToString();
        dr["SperTime"] = comptexmlinfo.SperTime.ToString();
        dr["Times"] = comptexmlinfo.Times;
        dr["AddMShPrice"] = comptexmlinfo.AddMShPrice;
        dr["AddMPointVal"] = comptexmlinfo.AddMPointVal;
        dr["PostPrice"] = comptexmlinfo.PostPrice;
        dr["UserType"] = comptexmlinfo.UserType;
        dr["AddTime"] = comptexmlinfo.AddTime;
        dr["BegionTime"] = comptexmlinfo.BegionTime;
        dr["EndTime"] = comptexmlinfo.EndTime;
        dr["ComState"] = comptexmlinfo.ComState;
        dr["LastUserID"] = comptexmlinfo.LastUserID;
        dr["InitPrice"] = comptexmlinfo.InitPrice;
        dr["AddMTimesCount"] = comptexmlinfo.AddMTimesCount;
        dr["ComPeteCount"] = comptexmlinfo.ComPeteCount;
        dr["OrderBy"] = comptexmlinfo.OrderBy;
        dr["TimeTop"] = comptexmlinfo.TimeTop;
        dr["isStarSec"] = comptexmlinfo.isStarSec;
        dr["GuMaxPrice"] = comptexmlinfo.GuMaxPrice;
        dr["OrderID"] = comptexmlinfo.OrderID;
        dr["Pruse"] = comptexmlinfo.Pruse;
        dr["CompeteXmlName"] = comptexmlinfo.CompeteXmlName;
        dr["GuessXML"] = comptexmlinfo.GuessXML;
        dr["ShopGuess"] = comptexmlinfo.ShopGuess;
        dr["UserName"] = comptexmlinfo.UserName;
        dr["ModeID"] = comptexmlinfo.ModeID;
        dr["NodeID"] = comptexmlinfo.NodeID;
        dr["NoticeTime"] = comptexmlinfo.NoticeTime;
        dr["FirstNodeID"] = comptexmlinfo.FirstNodeID;
        dr["Sales"] = comptexmlinfo.Sales;
        dr["Isbest"] = comptexmlinfo.Isbest;
        dr["ShiPrice"] = comptexmlinfo.ShiPrice;
        dr["LinPrice"] = comptexmlinfo.LinPrice;
        dr["Thumbnails"] = comptexmlinfo.Thumbnails;
        dt.Rows.Add(dr);
        ds.Tables.Add(dt);
        // WriteXml replaces any existing file at this path.
        ds.WriteXml(filePath);
    }

    /// <summary>
    /// 生成新的XML文件
    /// </summary>
    /// <param name="comptexmlinfo"></param>
    /// <param name="filePath"></param>
    private void CreateNewCompete(EvreTix.Components.M_CompeteXml comptexmlinfo, string filePath)
    {
        // Produces the same output as the snapshot step in GetCompeteXml, but takes a path
        // relative to the site root and adds the SiteMapath prefix itself.
        DataSet ds = CompeteModeltoDataSet(comptexmlinfo);
        ds.WriteXml(SiteConfig.SiteMapath() + filePath);
        EditCompeteXML(comptexmlinfo, SiteConfig.SiteMapath() + filePath);
    }

    /// <summary>
    /// model转换到DataSet
    /// </summary>
    /// <param name="comptexmlinfo"></param>
    /// <returns></returns>
    private DataSet CompeteModeltoDataSet(EvreTix.Components.M_CompeteXml comptexmlinfo)
    {
        // Builds the same single-row string table as SavaXml but returns it instead of writing it.
        DataSet ds = new DataSet("M_CompeteXml");
        DataTable dt = new DataTable();
        dt.Columns.Add("ID", typeof(string));
        dt.Columns.Add("ShopName", typeof(string));
        dt.Columns.Add("AucType", typeof(string));
        dt.Columns.Add("PaulPrice", typeof(string));
        dt.Columns.Add("AucExecType", typeof(string));
        dt.Columns.Add("DepVal", typeof(string));
        dt.Columns.Add("AddPrice", typeof(string));
        dt.Columns.Add("ShopId", typeof(string));
        dt.Columns.Add("ShopNum", typeof(string));
        dt.Columns.Add("Timedown", typeof(string));
        dt.Columns.Add("AutoAction", typeof(string));
        dt.Columns.Add("SperTime", typeof(string));
        dt.Columns.Add("Times", typeof(string));
        dt.Columns.Add("AddMShPrice", typeof(string));
        dt.Columns.Add("AddMPointVal", typeof(string));
        dt.Columns.Add("PostPrice", typeof(string));
        dt.Columns.Add("UserType", typeof(string));
        dt.Columns.Add("AddTime", typeof(string));
        dt.Columns.Add("BegionTime", typeof(string));
        dt.Columns.Add("EndTime", typeof(string));
        dt.Columns.Add("ComState", typeof(string));
        dt.Columns.Add("LastUserID", typeof(string));
        dt.Columns.Add("InitPrice", typeof(string));
        dt.Columns.Add("AddMTimesCount", typeof(string));
        dt.Columns.Add("ComPeteCount", typeof(string));
        dt.Columns.Add("OrderBy", typeof(string));
        dt.Columns.Add("TimeTop", typeof(string));
        dt.Columns.Add("isStarSec", typeof(string));
        dt.Columns.Add("GuMaxPrice", typeof(string));
        dt.Columns.Add("OrderID", typeof(string));
        dt.Columns.Add("Pruse", typeof(string));
        dt.Columns.Add("CompeteXmlName", typeof(string));
        dt.Columns.Add("GuessXML", typeof(string));
        dt.Columns.Add("ShopGuess", typeof(string));
        dt.Columns.Add("UserName", typeof(string));
        dt.Columns.Add("ModeID", typeof(string));
        dt.Columns.Add("NodeID", typeof(string));
        dt.Columns.Add("NoticeTime", typeof(string));
        dt.Columns.Add("FirstNodeID", typeof(string));
        dt.Columns.Add("Sales", typeof(string));
        dt.Columns.Add("Isbest", typeof(string));
        dt.Columns.Add("ShiPrice", typeof(string));
        dt.Columns.Add("LinPrice", typeof(string));
        dt.Columns.Add("Thumbnails", typeof(string));
        DataRow dr = dt.NewRow();
        dr["ID"] = comptexmlinfo.ID.ToString();
        dr["ShopName"] = comptexmlinfo.ShopName;
        dr["AucType"] = comptexmlinfo.AucType.ToString();
        dr["PaulPrice"] = comptexmlinfo.PaulPrice.ToString();
        dr["AucExecType"] = comptexmlinfo.AucExecType.ToString();
        dr["DepVal"] = comptexmlinfo.DepVal.ToString();
        dr["AddPrice"] = comptexmlinfo.AddPrice.ToString();
        dr["ShopId"] = comptexmlinfo.ShopId.ToString();
        dr["ShopNum"] = comptexmlinfo.ShopNum.ToString();
        dr["Timedown"] = comptexmlinfo.Timedown.ToString();
        dr["AutoAction"] = comptexmlinfo.AutoAction.ToString();
        dr["SperTime"] = comptexmlinfo.SperTime.ToString();
        dr["Times"] = comptexmlinfo.Times;
        dr["AddMShPrice"] = comptexmlinfo.AddMShPrice;
        dr["AddMPointVal"] = comptexmlinfo.AddMPointVal;
        dr["PostPrice"] = comptexmlinfo.PostPrice;
        dr["UserType"] = comptexmlinfo.UserType;
        dr["AddTime"] = comptexmlinfo.AddTime;
        dr["BegionTime"] = comptexmlinfo.BegionTime;
        dr["EndTime"] = comptexmlinfo.EndTime;
        dr["ComState"] = comptexmlinfo.ComState;
        dr["LastUserID"] = comptexmlinfo.LastUserID;
        dr["InitPrice"] = comptexmlinfo.InitPrice;
        dr["AddMTimesCount"] = comptexmlinfo.AddMTimesCount;
        dr["ComPeteCount"] = comptexmlinfo.ComPeteCount;
        dr["OrderBy"] = comptexmlinfo.OrderBy;
        dr["TimeTop"] = comptexmlinfo.TimeTop;
        dr["isStarSec"] = comptexmlinfo.isStarSec;
        dr["GuMaxPrice"] = comptexmlinfo.GuMaxPrice;
        dr["OrderID"] = comptexmlinfo.OrderID;
        dr["Pruse"] = comptexmlinfo.Pruse;
        dr["CompeteXmlName"] = comptexmlinfo.CompeteXmlName;
        dr["GuessXML"] = comptexmlinfo.GuessXML;
        dr["ShopGuess"] = comptexmlinfo.ShopGuess;
        dr["UserName"] = comptexmlinfo.UserName;
        dr["ModeID"] = comptexmlinfo.ModeID;
        dr["NodeID"] = comptexmlinfo.NodeID;
        dr["NoticeTime"] = comptexmlinfo.NoticeTime;
        dr["FirstNodeID"] = comptexmlinfo.FirstNodeID;
        dr["Sales"] = comptexmlinfo.Sales;
        dr["Isbest"] = comptexmlinfo.Isbest;
        dr["ShiPrice"] = comptexmlinfo.ShiPrice;
        dr["LinPrice"] = comptexmlinfo.LinPrice;
        dr["Thumbnails"] = comptexmlinfo.Thumbnails;
        dt.Rows.Add(dr);
        ds.Tables.Add(dt);
        return ds;
    }

    /// <summary>
    /// 修改竞拍目录Xml文件
    /// </summary>
    /// <param name="mcomplete"></param>
    /// <param name="fileName"></param>
    private void EditCompeteXML(EvreTix.Components.M_CompeteXml mcomplete, string fileName)
    {
        // Directory.config holds one row per auction with its file name, state, times and catalog
        // fields; this method replaces the row whose ID matches, or appends a new one.
        string Directoryfile = SiteConfig.SiteMapath() + "Action/ActionXml/Directory.config";
        // The lock covers the whole if/else that follows, from the existence check to the final
        // write.
        lock (DirectoryLock)//各期出价同时读写此目录文件
        if (FileSystemObject.IsExist(Directoryfile, FsoMethod.File))
        {
            // The list is rebuilt into a fresh table so every row gets the same schema, with ID
            // typed as int.
            DataSet newds = new DataSet("AcitionList");
            DataTable newdt = new DataTable("AcitionList");
            newdt.Columns.Add("ID", typeof(int));
            newdt.Columns.Add("AcitionFileName", typeof(string));
            newdt.Columns.Add("ComState", typeof(string));
            newdt.Columns.Add("AutoAction", typeof(string));
            newdt.Columns.Add("BegionTime", typeof(string));
            newdt.Columns.Add("EndTime", typeof(string));
            newdt.Columns.Add("isStarSec", typeof(string));
            newdt.Columns.Add("NodeID", typeof(string));
            newdt.Columns.Add("FirstNodeID", typeof(string));
            newdt.Columns.Add("isbest", typeof(string));
            newdt.Columns.Add("sales", typeof(string));

            // When the file exists but yields no table, newdt stays empty and an empty list is
            // written.
            DataSet ds = FileSystemObject.ReadXML(Directoryfile, "AcitionList");
            if (ds.Tables.Count > 0)
            {
                bool isedit = false;
                DataTable dt = ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // IDs are compared as text, for example "12" against 12.ToString().
                    if (dt.Rows[i]["ID"].ToString() == mcomplete.ID.ToString())
                    {
                        // The matching row is replaced at its own position, so list order is
                        // preserved.
                        DataRow editdr = newdt.NewRow();
                        editdr["ID"] = mcomplete.ID.ToString();
                        editdr["AcitionFileName"] = mcomplete.CompeteXmlName;
                        editdr["ComState"] = mcomplete.ComState.ToString();
                        editdr["AutoAction"] = mcomplete.AutoAction.ToString();
                        editdr["BegionTime"] = mcomplete.BegionTime.ToString();
                        editdr["EndTime"] = mcomplete.EndTime.ToString();
                        editdr["isStarSec"] = mcomplete.isStarSec.ToString();
                        editdr["NodeID"] = mcomplete.NodeID.ToString();
                        editdr["FirstNodeID"] = mcomplete.FirstNodeID.ToString();
                        editdr["isbest"] = mcomplete.Isbest.ToString();
                        editdr["sales"] = mcomplete.Sales.ToString();
                        newdt.Rows.Add(editdr);
                        isedit = true;
                    }
                    else
                    {
                        DataRow newdr = newdt.NewRow();
                        // Other rows are copied column by column, so the existing file must
                        // contain every column named here.
                        newdr["ID"] = dt.Rows[i]["ID"];
                        newdr["AcitionFileName"] = dt.Rows[i]["AcitionFileName"];
                        newdr["ComState"] = dt.Rows[i]["ComState"];
                        newdr["AutoAction"] = dt.Rows[i]["AutoAction"];
                        newdr["BegionTime"] = dt.Rows[i]["BegionTime"];
                        newdr["EndTime"] = dt.Rows[i]["EndTime"];
                        newdr["isStarSec"] = dt.Rows[i]["isStarSec"];
                        newdr["NodeID"] = dt.Rows[i]["NodeID"];
                        newdr["FirstNodeID"] = dt.Rows[i]["FirstNodeID"];
                        newdr["isbest"] = dt.Rows[i]["isbest"];
                        newdr["sales"] = dt.Rows[i]["sales"];
                        newdt.Rows.Add(newdr);
                    }
                }
                // An auction not yet listed is appended at the end.
                if (!isedit)
                {
                    DataRow dr = newdt.NewRow();
                    dr["ID"] = mcomplete.ID.ToString();
                    dr["AcitionFileName"] = mcomplete.CompeteXmlName;
                    dr["ComState"] = mcomplete.ComState.ToString();
                    dr["AutoAction"] = mcomplete.AutoAction.ToString();
                    dr["BegionTime"] = mcomplete.BegionTime.ToString();
                    dr["EndTime"] = mcomplete.EndTime.ToString();
                    dr["isStarSec"] = mcomplete.isStarSec.ToString();
                    dr["NodeID"] = mcomplete.NodeID.ToString();
                    dr["FirstNodeID"] = mcomplete.FirstNodeID.ToString();
                    dr["isbest"] = mcomplete.Isbest.ToString();
                    dr["sales"] = mcomplete.Sales.ToString();
                    newdt.Rows.Add(dr);
                }
            }
            newds.Tables.Add(newdt);
            // Rewrites the whole file from the rebuilt list.
            newds.WriteXml(Directoryfile);
            newds.Dispose();
        }
        else
        {
            // First write: the file is created holding only this auction's row.
            DataSet newds = new DataSet("AcitionList");
            DataTable newdt = new DataTable("AcitionList");
            newdt.Columns.Add("ID", typeof(int));
            newdt.Columns.Add("AcitionFileName", typeof(string));
            newdt.Columns.Add("ComState", typeof(string));
            newdt.Columns.Add("AutoAction", typeof(string));
            newdt.Columns.Add("BegionTime", typeof(string));
            newdt.Columns.Add("EndTime", typeof(string));
            newdt.Columns.Add("isStarSec", typeof(string));
            newdt.Columns.Add("NodeID", typeof(string));
            newdt.Columns.Add("FirstNodeID", typeof(string));
            newdt.Columns.Add("isbest", typeof(string));
            newdt.Columns.Add("sales", typeof(string));
            DataRow dr = newdt.NewRow();
            dr["ID"] = mcomplete.ID.ToString();
            dr["AcitionFileName"] = mcomplete.CompeteXmlName;
            dr["ComState"] = mcomplete.ComState.ToString();
            dr["AutoAction"] = mcomplete.AutoAction.ToString();
            dr["BegionTime"] = mcomplete.BegionTime.ToString();
            dr["EndTime"] = mcomplete.EndTime.ToString();
            dr["isStarSec"] = mcomplete.isStarSec.ToString();
            dr["NodeID"] = mcomplete.NodeID.ToString();
            dr["FirstNodeID"] = mcomplete.FirstNodeID.ToString();
            dr["isbest"] = mcomplete.Isbest.ToString();
            dr["sales"] = mcomplete.Sales.ToString();
            newdt.Rows.Add(dr);
            newds.Tables.Add(newdt);
            newds.WriteXml(Directoryfile);
            newds.Dispose();
        }
    }
    #endregion

    #region 生成和修改托管信息XML文件
    /// <summary>
    /// Reads a user's proxy settings from a path relative to the site root. When the file or its
    /// table is missing, it returns a new model with default values; callers test UserID &gt; 0 to
    /// tell the two cases apart.
    /// </summary>
    private M_CompSecretary DataSetToCompeteSecModel(string fileName)
    {
        string path = SiteConfig.SiteMapath() + fileName;
        if (FileSystemObject.IsExist(path, FsoMethod.File))
        {

            DataSet ds = FileSystemObject.ReadXML(path, "M_CompSecretary");
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                M_CompSecretary mcompsec = new M_CompSecretary();
                // Only the first row is read, so the file must hold at least one row.
                dt = dt.DefaultView.ToTable();
                mcompsec.ID = DataConverter.CLng(dt.Rows[0]["ID"]);
                mcompsec.MaxPrice = DataConverter.CDouble(dt.Rows[0]["MaxPrice"]);
                // Values are parsed through DataConverter from the text form that
                // CompeteSecModelToDateset wrote.
                mcompsec.SetTime = DataConverter.CDate(dt.Rows[0]["SetTime"]);
                mcompsec.ShopID = DataConverter.CLng(dt.Rows[0]["ShopID"]);
                mcompsec.State = DataConverter.CLng(dt.Rows[0]["State"]);
                mcompsec.Times = DataConverter.CLng(dt.Rows[0]["Times"]);
                mcompsec.UserID = DataConverter.CLng(dt.Rows[0]["UserID"]);
                mcompsec.UserName = dt.Rows[0]["UserName"].ToString();
                return mcompsec;
            }
            else
            {
                return new M_CompSecretary();
            }
        }
        else
        {
            return new M_CompSecretary();
        }
    }
    /// <summary>
    /// model转换到DataSet
    /// </summary>
    /// <param name="mcompsec"></param>
    /// <returns></returns>
    private DataSet CompeteSecModelToDateset(M_CompSecretary mcompsec)
    {
        // Builds a one-row string table in a DataSet named M_CompSecretary, with the same fields
        // that DataSetToCompeteSecModel reads back.
        DataSet ds = new DataSet("M_CompSecretary");
        DataTable dt = new DataTable();
        dt.Columns.Add("ID", typeof(string));
        dt.Columns.Add("MaxPrice", typeof(string));
        dt.Columns.Add("SetTime", typeof(string));
        dt.Columns.Add("ShopID", typeof(string));
        dt.Columns.Add("State", typeof(string));
        dt.Columns.Add("Times", typeof(string));
        dt.Columns.Add("UserID", typeof(string));
        dt.Columns.Add("UserName", typeof(string));
        DataRow dr = dt.NewRow();
        dr["ID"] = mcompsec.ID.ToString();
        dr["MaxPrice"] = mcompsec.MaxPrice.ToString();
        dr["SetTime"] = mcompsec.SetTime.ToString();
        dr["ShopID"] = mcompsec.ShopID.ToString();
        dr["State"] = mcompsec.State.ToString();
        dr["Times"] = mcompsec.Times.ToString();
        dr["UserID"] = mcompsec.UserID.ToString();
        dr["UserName"] = mcompsec.UserName.ToString();
        dt.Rows.Add(dr);
        ds.Tables.Add(dt);
        return ds;
    }
    /// <summary>
    /// 生成新的XML文件
    /// </summary>
    /// <param name="mcompsec"></param>
    /// <param name="filePath"></param>
    private void CreateNewCompeteSec(M_CompSecretary mcompsec, string filePath)
    {
        // Overwrites the settings file; filePath is relative to the site root.
        DataSet ds = CompeteSecModelToDateset(mcompsec);
        ds.WriteXml(SiteConfig.SiteMapath() + filePath);
    }
    #endregion

    #region 其他方法
    /// <summary>
    /// Display name for a user: HoneyName when set, otherwise UserName, otherwise an empty string;
    /// a separate B_User is created on each call.
    /// </summary>
    private string GetUsername(int userid)
    {
        B_User bu = new B_User();
        M_UserInfo gUserInfo = bu.GetUserByUserID(userid);
        M_Uinfo gHonest = bu.GetUserBaseByuserid(userid);
        if (gHonest != null && !string.IsNullOrEmpty(gHonest.HoneyName))
        {
            return gHonest.HoneyName;
        }
        else if (gUserInfo != null)
        {
            return gUserInfo.UserName;
        }
        return "";
    }
    /// <summary>
    /// Reads xml/UserVal from ComeSendList.config on every call and returns 0 when the node is
    /// absent; the bid branch multiplies it by the converted deposit to get credit.
    /// </summary>
    private int GetUserCredit()
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.Load(Server.MapPath("../Config/ComeSendList.config"));
        XmlNode node = xmldoc.SelectSingleNode("xml/UserVal");
        if (node != null)
        {
            return DataConverter.CLng(node.InnerText);
        }
        else
        {
            return 0;
        }


    }
    /// <summary>
    /// Reads xml/Userpoint from the same file, the experience multiplier, returning 0 when absent.
    /// </summary>
    private int GetUserPoint()
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.Load(Server.MapPath("../Config/ComeSendList.config"));
        XmlNode node = xmldoc.SelectSingleNode("xml/Userpoint");
        if (node != null)
        {
            return DataConverter.CLng(node.InnerText);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns the per-user limit from xml/UserShopNum, or 0 when the node is absent.
    /// </summary>
    private int GetShopNum()
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.Load(Server.MapPath("../Config/ComeSendList.config"));
        XmlNode node = xmldoc.SelectSingleNode("xml/UserShopNum");
        int Num = 0;
        if (node != null)
        {
            Num = DataConverter.CLng(node.InnerText);
        }
        else
        {
            Num = 0;
        }
        return Num;

    }
    /// <summary>
    /// Returns what B_OrderList.GetOrderList gives for the user, which the callers use as the order
    /// count.
    /// </summary>
    private int GetUserNum(int userid)
    {
        return border.GetOrderList(userid);
    }
    /// <summary>
    /// True only when a positive limit is configured and the user's count is below it. Limit 3 with
    /// 2 orders gives true, 3 orders gives false, and limit 0 always gives false.
    /// </summary>
    private bool GetUserShopNum(int userid)
    {
        int Num = GetShopNum();
        if (Num > 0)
        {
            int ordernum = GetUserNum(userid);
            if (ordernum >= Num)
            {
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 添加托管商品
    /// </summary>
    /// <param name="mcom"></param>
    private void AddCompeteSec(M_CompSecretary mcom)
    {
        // Ensures the auction folder exists, creates the user file if it is absent, then
        // overwrites it with the settings.
        if (mcom != null)
        {
            // This folder path is relative to the site root, while the existence check uses the
            // full path.
            string filepath = "action/Secu/" + mcom.ShopID;
            if (!FileSystemObject.IsExist(SiteConfig.SiteMapath() + filepath, FsoMethod.Folder))
            {
                FileSystemObject.CreateFileFolder(filepath);
            }
            string fileName;
            OperFlie(SiteConfig.SiteMapath() + filepath + "/" + mcom.UserID + ".config");
            fileName = filepath + "/" + mcom.UserID + ".config";
            CreateNewCompeteSec(mcom, fileName);
        }
    }
    /// <summary>
    /// 文件不存在时创建文件
    /// </summary>
    /// <param name="fileName"></param>
    private void OperFlie(string fileName)
    {
        // Creates a file holding only an XML declaration when none exists; an existing file is
        // left untouched.
        if (!FileSystemObject.IsExist(fileName, FsoMethod.File))
        {
            FileStream fs = new FileStream(fileName, FileMode.Create);
            byte[] b = new UTF8Encoding().GetBytes("<?xml version='1.0' ?>");
            fs.Write(b, 0, b.Length);
            fs.Flush();
            // The stream is closed before CreateNewCompeteSec reopens the same path for writing.
            fs.Close();
        }
    }
    #endregion
}
