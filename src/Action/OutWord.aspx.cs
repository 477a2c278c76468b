/*
 * Builds a report for one auction record as an HTML document laid out for Word, and sends it to
 * the browser as a .doc download. Page_Load reads the record id from the query string and loads
 * three things: the record, the product it points to, and its bid history. It then appends markup
 * to one StringBuilder in a fixed order: a head block of Office metadata and styles, a summary
 * table, a participants table and a bid-record table. The bid history DataTable is fetched once
 * and supplies the bid count and both later tables. Headers and the body are written only when
 * both the record and its product resolve to an ID above zero.
 */
using System;
using System.Web.UI;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.Components;
using System.Text;
using System.Web;
public partial class Action_OutWord : System.Web.UI.Page
{
    /// <summary>
    /// Business-layer helpers are created as instance fields. ASP.NET creates a new page object for
    /// each request, so each request gets its own helpers. This one resolves the product named by
    /// the auction record's ShopId.
    /// </summary>
    B_Product bproduct = new B_Product();
    B_OrderList borderlist = new B_OrderList();
    /// <summary>
    /// Used once, to load the auction record whose id comes from the cid query string value.
    /// </summary>
    B_Compete bcompete = new B_Compete();
    /// <summary>
    /// Supplies two things: the full bid-history table behind the count and both lists, and the
    /// single history entry whose AddTime fills the last-bid cell of the summary.
    /// </summary>
    B_CompleteHistory bhistory = new B_CompleteHistory();
    /// <summary>
    /// Turns each history row's user id into a user record. It is called once per row in each of
    /// the two loops below, so a history of n rows costs 2n lookups. No results are cached between
    /// the loops.
    /// </summary>
    B_User buser = new B_User();
    /// <summary>
    /// The whole export happens in this handler and IsPostBack is not checked. Every request,
    /// including a repeat or a postback, rebuilds the document from the data as it stands at that
    /// moment.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The id comes only from the cid query string value, converted by DataConverter.CLng.
        // Whatever that conversion yields for a missing or non-numeric value is passed straight to
        // GetSelect. The guard below then decides whether any document is produced.
        int cid = DataConverter.CLng(Request.QueryString["cid"]);
        M_Compete cmodel = bcompete.GetSelect(cid);
        // One builder collects the entire document, and it is sent only at the very end. If a
        // lookup or conversion throws partway through, this method never writes a partial document
        // to the response.
        StringBuilder strData = new StringBuilder();
        // Null and an ID of zero or less are both treated as no record. In that case the method
        // sets no headers and writes nothing, so the request ends with whatever the page produces
        // on its own.
        if (cmodel!=null && cmodel.ID > 0)
        {
            // The product is found through the record's ShopId, not through cid. A record whose
            // ShopId does not resolve to a product stops the export at the product check below.
            M_Product model = bproduct.GetproductByid(cmodel.ShopId);
            // The history is fetched once, before the product check, with -1 as the second
            // argument. The same DataTable then feeds the bid count, the participants table and
            // the bid-record table, so all three describe the same set of rows from one query.
            System.Data.DataTable dt = bhistory.GetSelect(cmodel.ID, -1);
            // Defaults to 0 so that a null table still produces a bid-count cell reading "0 次"
            // rather than failing when the count is inserted into the markup.
            int countnum = 0;
            // A null table and an empty table are handled separately. Here only null matters,
            // because an empty table's row count is already 0; the later table guards test both
            // conditions.
            if (dt != null)
            {
                // Each history row counts as one bid, including repeated rows from the same user.
                // For example, two users bidding three times each gives a count of 6, not 2.
                countnum = dt.Rows.Count;
            }

            // Second guard: without a product there is no name or market price to show, so nothing
            // at all is written. Inside, the summary rows show the following, each price formatted
            // with "0.00" so that 99 becomes "99.00". The first row shows the product name with
            // the record ID in parentheses, so "X" and ID 12 give "X第(12)期". 市价 shows ShiPrice,
            // 成交价 shows cmodel.InitPrice, 节省 shows LinPrice, 共出价 shows countnum and 最后出价 shows the
            // last-bid time.
            if (model!=null && model.ID > 0)
            {
                // First chunk: the head and the opening of the body. It holds the Office
                // namespaces, document properties, latent styles and CSS for fonts, paragraphs and
                // the Section1 page. SiteName fills the title, author fields and logo alt text.
                // The logo source is the request URL with RawUrl removed, which leaves the scheme,
                // host and any port, with LogoUrl appended. The chunk ends inside the last summary
                // cell, with a span, p, td, tr and table still open, so the next Append must close
                // them in that order.
                strData.Append("<html xmlns:v=\"urn:schemas-microsoft-com:vml\"" +
"\r\nxmlns:o=\"urn:schemas-microsoft-com:office:office\"" +
"\r\nxmlns:w=\"urn:schemas-microsoft-com:office:word\"" +
"\r\nxmlns:m=\"http://schemas.microsoft.com/office/2004/12/omml\"" +
"\r\nxmlns=\"http://www.w3.org/TR/REC-html40\">" +
"\r\n" +
"\r\n<head>" +
"\r\n<meta http-equiv=Content-Type content=\"text/html; charset=utf-8\">" +
"\r\n<meta name=ProgId content=Word.Document>" +
"\r\n<meta name=Generator content=\"Microsoft Word 12\">" +
"\r\n<meta name=Originator content=\"Microsoft Word 12\">" +
"\r\n<!--[if !mso]>" +
"\r\n<style>" +
"\r\nv\\:* {behavior:url(#default#VML);}" +
"\r\no\\:* {behavior:url(#default#VML);}" +
"\r\nw\\:* {behavior:url(#default#VML);}" +
"\r\n.shape {behavior:url(#default#VML);}" +
"\r\n</style>" +
"\r\n<![endif]-->" +
"\r\n<title>" + SiteConfig.SiteInfo.SiteName + "</title>" +
"\r\n<!--[if gte mso 9]><xml>" +
"\r\n <o:DocumentProperties>" +
"\r\n  <o:Author>" + SiteConfig.SiteInfo.SiteName + "</o:Author>" +
"\r\n  <o:LastAuthor>" + SiteConfig.SiteInfo.SiteName + "</o:LastAuthor>" +
"\r\n  <o:Revision>2</o:Revision>" +
"\r\n  <o:TotalTime>1</o:TotalTime>" +
"\r\n  <o:Created>2010-03-03T02:23:00Z</o:Created>" +
"\r\n  <o:LastSaved>2010-03-03T02:23:00Z</o:LastSaved>" +
"\r\n  <o:Pages>1</o:Pages>" +
"\r\n  <o:Words>5</o:Words>" +
"\r\n  <o:Characters>33</o:Characters>" +
"\r\n  <o:Lines>1</o:Lines>" +
"\r\n  <o:Paragraphs>1</o:Paragraphs>" +
"\r\n  <o:CharactersWithSpaces>37</o:CharactersWithSpaces>" +
"\r\n  <o:Version>12.00</o:Version>" +
"\r\n </o:DocumentProperties>" +
"\r\n</xml><![endif]-->" +
"\r\n<!--[if gte mso 9]><xml>" +
"\r\n <w:WordDocument>" +
"\r\n   <w:TrackMoves>false</w:TrackMoves>" +
"\r\n  <w:TrackFormatting/>" +
"\r\n  <w:ValidateAgainstSchemas/>" +
"\r\n  <w:SaveIfXMLInvalid>false</w:SaveIfXMLInvalid>" +
"\r\n  <w:IgnoreMixedContent>false</w:IgnoreMixedContent>" +
"\r\n  <w:AlwaysShowPlaceholderText>false</w:AlwaysShowPlaceholderText>" +
"\r\n  <w:DoNotPromoteQF/>" +
"\r\n  <w:LidThemeOther>EN-US</w:LidThemeOther>" +
"\r\n  <w:LidThemeAsian>ZH-CN</w:LidThemeAsian>" +
"\r\n  <w:LidThemeComplexScript>X-NONE</w:LidThemeComplexScript>" +
"\r\n  <w:Compatibility>" +
"\r\n   <w:BreakWrappedTables/>" +
"\r\n   <w:SnapToGridInCell/>" +
"\r\n   <w:WrapTextWithPunct/>" +
"\r\n   <w:UseAsianBreakRules/>" +
"\r\n   <w:DontGrowAutofit/>" +
"\r\n   <w:SplitPgBreakAndParaMark/>" +
"\r\n   <w:DontVertAlignCellWithSp/>" +
"\r\n   <w:DontBreakConstrainedForcedTables/>" +
"\r\n   <w:DontVertAlignInTxbx/>" +
"\r\n   <w:Word11KerningPairs/>" +
"\r\n   <w:CachedColBalance/>" +
"\r\n   <w:UseFELayout/>" +
"\r\n  </w:Compatibility>" +
"\r\n  <w:BrowserLevel>MicrosoftInternetExplorer4</w:BrowserLevel>" +
"\r\n  <m:mathPr>" +
"\r\n   <m:mathFont m:val=\"Cambria Math\"/>" +
"\r\n   <m:brkBin m:val=\"before\"/>" +
"\r\n   <m:brkBinSub m:val=\"--\"/>" +
"\r\n   <m:smallFrac m:val=\"off\"/>" +
"\r\n   <m:dispDef/>" +
"\r\n   <m:lMargin m:val=\"0\"/>" +
"\r\n   <m:rMargin m:val=\"0\"/>" +
"\r\n   <m:defJc m:val=\"centerGroup\"/>" +
"\r\n   <m:wrapIndent m:val=\"1440\"/>" +
"\r\n   <m:intLim m:val=\"subSup\"/>" +
"\r\n   <m:naryLim m:val=\"undOvr\"/>" +
"\r\n  </m:mathPr></w:WordDocument>" +
"\r\n</xml><![endif]--><!--[if gte mso 9]><xml>" +
"\r\n <w:LatentStyles DefLockedState=\"false\" DefUnhideWhenUsed=\"true\"" +
"\r\n  DefSemiHidden=\"true\" DefQFormat=\"false\" DefPriority=\"99\"" +
"\r\n  LatentStyleCount=\"267\">" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"0\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Normal\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"heading 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"heading 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 7\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 8\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"9\" QFormat=\"true\" Name=\"heading 9\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 7\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 8\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" Name=\"toc 9\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"35\" QFormat=\"true\" Name=\"caption\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"10\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Title\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"1\" Name=\"Default Paragraph Font\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"11\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Subtitle\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"22\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Strong\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"20\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Emphasis\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"59\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Table Grid\"/>" +
"\r\n  <w:LsdException Locked=\"false\" UnhideWhenUsed=\"false\" Name=\"Placeholder Text\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"1\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"No Spacing\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" UnhideWhenUsed=\"false\" Name=\"Revision\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"34\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"List Paragraph\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"29\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Quote\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"30\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Intense Quote\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3 Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid Accent 1\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3 Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid Accent 2\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3 Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid Accent 3\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3 Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid Accent 4\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3 Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid Accent 5\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"60\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Shading Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"61\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light List Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"62\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Light Grid Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"63\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 1 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"64\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Shading 2 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"65\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 1 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"66\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium List 2 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"67\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 1 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"68\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 2 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"69\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Medium Grid 3 Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"70\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Dark List Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"71\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Shading Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"72\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful List Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"73\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" Name=\"Colorful Grid Accent 6\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"19\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Subtle Emphasis\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"21\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Intense Emphasis\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"31\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Subtle Reference\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"32\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Intense Reference\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"33\" SemiHidden=\"false\"" +
"\r\n   UnhideWhenUsed=\"false\" QFormat=\"true\" Name=\"Book Title\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"37\" Name=\"Bibliography\"/>" +
"\r\n  <w:LsdException Locked=\"false\" Priority=\"39\" QFormat=\"true\" Name=\"TOC Heading\"/>" +
"\r\n </w:LatentStyles>" +
"\r\n</xml><![endif]-->" +
"\r\n<style>" +
"\r\n<!--body" +
"\r\n\t{word-wrap:break-word;}" +
"\r\n" +
"\r\n /* Font Definitions */" +
"\r\n @font-face" +
"\r\n\t{font-family:宋体;" +
"\r\n\tpanose-1:2 1 6 0 3 1 1 1 1 1;" +
"\r\n\tmso-font-alt:SimSun;" +
"\r\n\tmso-font-charset:134;" +
"\r\n\tmso-generic-font-family:auto;" +
"\r\n\tmso-font-pitch:variable;" +
"\r\n\tmso-font-signature:3 680460288 22 0 262145 0;}" +
"\r\n@font-face" +
"\r\n\t{font-family:\"Cambria Math\";" +
"\r\n\tpanose-1:2 4 5 3 5 4 6 3 2 4;" +
"\r\n\tmso-font-charset:1;" +
"\r\n\tmso-generic-font-family:roman;" +
"\r\n\tmso-font-format:other;" +
"\r\n\tmso-font-pitch:variable;" +
"\r\n\tmso-font-signature:0 0 0 0 0 0;}" +
"\r\n@font-face" +
"\r\n\t{font-family:\"\\@宋体\";" +
"\r\n\tpanose-1:2 1 6 0 3 1 1 1 1 1;" +
"\r\n\tmso-font-charset:134;" +
"\r\n\tmso-generic-font-family:auto;" +
"\r\n\tmso-font-pitch:variable;" +
"\r\n\tmso-font-signature:3 680460288 22 0 262145 0;}" +
"\r\n /* Style Definitions */" +
"\r\n p.MsoNormal, li.MsoNormal, div.MsoNormal" +
"\r\n\t{mso-style-unhide:no;" +
"\r\n\tmso-style-qformat:yes;" +
"\r\n\tmso-style-parent:\"\";" +
"\r\n\tmargin:0cm;" +
"\r\n\tmargin-bottom:.0001pt;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tfont-size:12.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\nh2" +
"\r\n\t{mso-style-priority:9;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmso-style-qformat:yes;" +
"\r\n\tmso-style-link:\"标题 2 Char\";" +
"\r\n\tmso-margin-top-alt:auto;" +
"\r\n\tmargin-right:0cm;" +
"\r\n\tmso-margin-bottom-alt:auto;" +
"\r\n\tmargin-left:0cm;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tmso-outline-level:2;" +
"\r\n\tfont-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;" +
"\r\n\tfont-weight:bold;}" +
"\r\np.MsoHeader, li.MsoHeader, div.MsoHeader" +
"\r\n\t{mso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-link:\"页眉 Char\";" +
"\r\n\tmargin:0cm;" +
"\r\n\tmargin-bottom:.0001pt;" +
"\r\n\ttext-align:center;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\ttab-stops:center 207.65pt right 415.3pt;" +
"\r\n\tlayout-grid-mode:char;" +
"\r\n\tborder:none;" +
"\r\n\tmso-border-bottom-alt:solid windowtext .75pt;" +
"\r\n\tpadding:0cm;" +
"\r\n\tmso-padding-alt:0cm 0cm 1.0pt 0cm;" +
"\r\n\tfont-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\np.MsoFooter, li.MsoFooter, div.MsoFooter" +
"\r\n\t{mso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-link:\"页脚 Char\";" +
"\r\n\tmargin:0cm;" +
"\r\n\tmargin-bottom:.0001pt;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\ttab-stops:center 207.65pt right 415.3pt;" +
"\r\n\tlayout-grid-mode:char;" +
"\r\n\tfont-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\na:link, span.MsoHyperlink" +
"\r\n\t{mso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-ansi-font-size:9.0pt;" +
"\r\n\tmso-bidi-font-size:9.0pt;" +
"\r\n\tcolor:blue;" +
"\r\n\ttext-decoration:underline;" +
"\r\n\ttext-underline:single;}" +
"\r\na:visited, span.MsoHyperlinkFollowed" +
"\r\n\t{mso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-ansi-font-size:9.0pt;" +
"\r\n\tmso-bidi-font-size:9.0pt;" +
"\r\n\tcolor:purple;" +
"\r\n\ttext-decoration:underline;" +
"\r\n\ttext-underline:single;}" +
"\r\np" +
"\r\n\t{mso-style-priority:99;" +
"\r\n\tmso-margin-top-alt:auto;" +
"\r\n\tmargin-right:0cm;" +
"\r\n\tmso-margin-bottom-alt:auto;" +
"\r\n\tmargin-left:0cm;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tfont-size:10.5pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\np.MsoAcetate, li.MsoAcetate, div.MsoAcetate" +
"\r\n\t{mso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-link:\"批注框文本 Char\";" +
"\r\n\tmargin:0cm;" +
"\r\n\tmargin-bottom:.0001pt;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tfont-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\nspan.2Char" +
"\r\n\t{mso-style-name:\"标题 2 Char\";" +
"\r\n\tmso-style-noshow:yes;" +
"\r\n\tmso-style-priority:9;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmso-style-locked:yes;" +
"\r\n\tmso-style-link:\"标题 2\";" +
"\r\n\tmso-ansi-font-size:16.0pt;" +
"\r\n\tmso-bidi-font-size:16.0pt;" +
"\r\n\tfont-family:\"Cambria\",\"serif\";" +
"\r\n\tmso-ascii-font-family:Cambria;" +
"\r\n\tmso-ascii-theme-font:major-latin;" +
"\r\n\tmso-fareast-font-family:宋体;" +
"\r\n\tmso-fareast-theme-font:major-fareast;" +
"\r\n\tmso-hansi-font-family:Cambria;" +
"\r\n\tmso-hansi-theme-font:major-latin;" +
"\r\n\tmso-bidi-font-family:\"Times New Roman\";" +
"\r\n\tmso-bidi-theme-font:major-bidi;" +
"\r\n\tfont-weight:bold;}" +
"\r\np.title, li.title, div.title" +
"\r\n\t{mso-style-name:title;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmargin-top:0cm;" +
"\r\n\tmargin-right:0cm;" +
"\r\n\tmargin-bottom:7.5pt;" +
"\r\n\tmargin-left:0cm;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tborder:none;" +
"\r\n\tmso-border-bottom-alt:solid #FF6600 1.5pt;" +
"\r\n\tpadding:0cm;" +
"\r\n\tmso-padding-alt:0cm 0cm 0cm 0cm;" +
"\r\n\tfont-size:10.5pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;" +
"\r\n\tcolor:#FF6600;" +
"\r\n\tfont-weight:bold;}" +
"\r\np.userid, li.userid, div.userid" +
"\r\n\t{mso-style-name:userid;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmargin-top:0cm;" +
"\r\n\tmargin-right:0cm;" +
"\r\n\tmargin-bottom:3.75pt;" +
"\r\n\tmargin-left:0cm;" +
"\r\n\ttext-align:center;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tfont-size:10.5pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\np.usericon, li.usericon, div.usericon" +
"\r\n\t{mso-style-name:usericon;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmargin-top:0cm;" +
"\r\n\tmargin-right:0cm;" +
"\r\n\tmargin-bottom:2.25pt;" +
"\r\n\tmargin-left:0cm;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tfont-size:10.5pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\nspan.Char" +
"\r\n\t{mso-style-name:\"批注框文本 Char\";" +
"\r\n\tmso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmso-style-locked:yes;" +
"\r\n\tmso-style-link:批注框文本;" +
"\r\n\tmso-ansi-font-size:9.0pt;" +
"\r\n\tmso-bidi-font-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-ascii-font-family:宋体;" +
"\r\n\tmso-fareast-font-family:宋体;" +
"\r\n\tmso-hansi-font-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\nspan.Char0" +
"\r\n\t{mso-style-name:\"页眉 Char\";" +
"\r\n\tmso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmso-style-locked:yes;" +
"\r\n\tmso-style-link:页眉;" +
"\r\n\tmso-ansi-font-size:9.0pt;" +
"\r\n\tmso-bidi-font-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-ascii-font-family:宋体;" +
"\r\n\tmso-fareast-font-family:宋体;" +
"\r\n\tmso-hansi-font-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\nspan.Char1" +
"\r\n\t{mso-style-name:\"页脚 Char\";" +
"\r\n\tmso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-unhide:no;" +
"\r\n\tmso-style-locked:yes;" +
"\r\n\tmso-style-link:页脚;" +
"\r\n\tmso-ansi-font-size:9.0pt;" +
"\r\n\tmso-bidi-font-size:9.0pt;" +
"\r\n\tfont-family:宋体;" +
"\r\n\tmso-ascii-font-family:宋体;" +
"\r\n\tmso-fareast-font-family:宋体;" +
"\r\n\tmso-hansi-font-family:宋体;" +
"\r\n\tmso-bidi-font-family:宋体;}" +
"\r\n.MsoChpDefault" +
"\r\n\t{mso-style-type:export-only;" +
"\r\n\tmso-default-props:yes;" +
"\r\n\tfont-size:10.0pt;" +
"\r\n\tmso-ansi-font-size:10.0pt;" +
"\r\n\tmso-bidi-font-size:10.0pt;" +
"\r\n\tmso-ascii-font-family:\"Times New Roman\";" +
"\r\n\tmso-hansi-font-family:\"Times New Roman\";" +
"\r\n\tmso-font-kerning:0pt;}" +
"\r\n /* Page Definitions */" +
"\r\n@page Section1" +
"\r\n\t{size:595.3pt 841.9pt;" +
"\r\n\tmargin:72.0pt 90.0pt 72.0pt 90.0pt;" +
"\r\n\tmso-header-margin:42.55pt;" +
"\r\n\tmso-footer-margin:49.6pt;" +
"\r\n\tmso-paper-source:0;}" +
"\r\ndiv.Section1" +
"\r\n\t{page:Section1;}" +
"\r\n-->" +
"\r\n</style>" +
"\r\n<!--[if gte mso 10]>" +
"\r\n<style>" +
"\r\n /* Style Definitions */" +
"\r\n table.MsoNormalTable" +
"\r\n\t{mso-style-name:普通表格;" +
"\r\n\tmso-tstyle-rowband-size:0;" +
"\r\n\tmso-tstyle-colband-size:0;" +
"\r\n\tmso-style-noshow:yes;" +
"\r\n\tmso-style-priority:99;" +
"\r\n\tmso-style-qformat:yes;" +
"\r\n\tmso-style-parent:\"\";" +
"\r\n\tmso-padding-alt:0cm 5.4pt 0cm 5.4pt;" +
"\r\n\tmso-para-margin:0cm;" +
"\r\n\tmso-para-margin-bottom:.0001pt;" +
"\r\n\tmso-pagination:widow-orphan;" +
"\r\n\tfont-size:10.0pt;" +
"\r\n\tfont-family:\"Times New Roman\",\"serif\";}" +
"\r\n</style>" +
"\r\n<![endif]--><!--[if gte mso 9]><xml>" +
"\r\n <o:shapedefaults v:ext=\"edit\" spidmax=\"3074\"/>" +
"\r\n</xml><![endif]--><!--[if gte mso 9]><xml>" +
"\r\n <o:shapelayout v:ext=\"edit\">" +
"\r\n  <o:idmap v:ext=\"edit\" data=\"2\"/>" +
"\r\n </o:shapelayout></xml><![endif]-->" +
"\r\n</head>" +
"\r\n" +
"\r\n<body lang=ZH-CN link=blue vlink=purple style='tab-interval:21.0pt'>" +
"\r\n" +
"\r\n<div class=Section1>" +
"\r\n" +
"\r\n<p style='word-break:break-all'><span lang=EN-US><span style='mso-no-proof:" +
"\r\nyes'><img width=230 height=60 id=\"_x0000_i1039\"" +
"\r\nsrc=" + Request.Url.ToString().Replace(Request.RawUrl,"") + SiteConfig.SiteInfo.LogoUrl + " alt=" + SiteConfig.SiteInfo.SiteName + "></span></span></p>" +
"\r\n<div style='border:none;border-bottom:solid #FF6600 1.5pt;padding:0cm 0cm 0cm 0cm;" +
"\r\nmargin-bottom:7.5pt'>" +
"\r\n" +
"\r\n<p style='word-break:break-all'><strong><span style='font-family:宋体;mso-bidi-font-family:" +
"\r\n宋体;color:#FF6600'>竞拍信息 </span></strong><b><span lang=EN-US style='color:#FF6600'><o:p></o:p></span></b></p>" +
"\r\n" +
"\r\n</div>" +
"\r\n" +
"\r\n<table class=MsoNormalTable border=0 cellspacing=0 cellpadding=0 width=545" +
"\r\n style='width:408.75pt;mso-cellspacing:0cm;mso-yfti-tbllook:1184;mso-padding-alt:" +
"\r\n 0cm 0cm 0cm 0cm'>" +
"\r\n <tr style='mso-yfti-irow:0;mso-yfti-firstrow:yes'>" +
"\r\n  <td width=108 valign=top style='width:81.0pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>产品名称 <span" +
"\r\n  lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n  <td width=437 valign=top style='width:327.75pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>" + model.Proname + "第<span" +
"\r\n  lang=EN-US>(" + cmodel.ID + ")</span>期 <span lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n </tr>" +
"\r\n <tr style='mso-yfti-irow:1'>" +
"\r\n  <td width=108 valign=top style='width:81.0pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>市价 <span" +
"\r\n  lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n  <td width=437 valign=top style='width:327.75pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span lang=EN-US style='color:#666666'>¥" + model.ShiPrice.ToString("0.00") + "<o:p></o:p></span></p>" +
"\r\n  </td>" +
"\r\n </tr>" +
"\r\n <tr style='mso-yfti-irow:2'>" +
"\r\n  <td width=108 valign=top style='width:81.0pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>成交价 <span" +
"\r\n  lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n  <td width=437 valign=top style='width:327.75pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span lang=EN-US style='color:#666666'>¥" + cmodel.InitPrice.ToString("0.00") + "<o:p></o:p></span></p>" +
"\r\n  </td>" +
"\r\n </tr>" +
"\r\n <tr style='mso-yfti-irow:3'>" +
"\r\n  <td width=108 valign=top style='width:81.0pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>节省 <span" +
"\r\n  lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n  <td width=437 valign=top style='width:327.75pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span lang=EN-US style='color:#666666'>¥" + model.LinPrice.ToString("0.00") + "<o:p></o:p></span></p>" +
"\r\n  </td>" +
"\r\n </tr>" +
"\r\n <tr style='mso-yfti-irow:4'>" +
"\r\n  <td width=108 valign=top style='width:81.0pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>共出价 <span" +
"\r\n  lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n  <td width=437 valign=top style='width:327.75pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span lang=EN-US style='color:#666666'>" + countnum + " </span><span" +
"\r\n  style='color:#666666'>次 <span lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n </tr>" +
"\r\n <tr style='mso-yfti-irow:5;mso-yfti-lastrow:yes'>" +
"\r\n  <td width=108 valign=top style='width:81.0pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span style='color:#666666'>最后出价 <span" +
"\r\n  lang=EN-US><o:p></o:p></span></span></p>" +
"\r\n  </td>" +
"\r\n  <td width=437 valign=top style='width:327.75pt;border:solid #999999 1.0pt;" +
"\r\n  mso-border-alt:solid #999999 .75pt;padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
"\r\n  <p style='word-break:break-all'><span lang=EN-US style='color:#666666'>");
                // The last-bid time comes from one history entry fetched separately, again with -1
                // as the second argument. It is not taken from dt's rows, so it can be filled even
                // when dt has no rows, and the reverse is also possible.
                M_CompleteHistory hmodel = bhistory.Select_ComidAndUserid(cmodel.ID, -1);
                // Empty by default, so an auction with no matching entry still closes the summary
                // cell, with blank text before the closing tags.
                string lastTime = "";
                // An entry counts only if it exists and its ID is above zero. This is the same
                // presence test used above for the record and the product.
                if (hmodel != null && hmodel.ID > 0)
                {
                    // Formatted by the value's own ToString with no format argument. For a
                    // DateTime the layout therefore follows the server's current culture, unlike
                    // the fixed "0.00" used for the prices.
                    lastTime = hmodel.AddTime.ToString();
                }
                // Closes the span, paragraph, cell, row and summary table left open by the first
                // chunk, in that order. It then adds a blank spacer paragraph and opens the
                // participants section with its orange-ruled heading. This Append must follow the
                // first chunk directly, or the summary markup stays unclosed.
                strData.Append(lastTime + "<o:p></o:p></span></p></td></tr></table>" +
"\r\n<p style='word-break:break-all'><span lang=EN-US>&nbsp;</span></p>" +
"\r\n" +
"\r\n<div style='border:none;border-bottom:solid #FF6600 1.5pt;padding:0cm 0cm 0cm 0cm;" +
"\r\nmargin-bottom:7.5pt'>" +
"\r\n" +
"\r\n<p style='word-break:break-all'><strong><span style='font-family:宋体;mso-bidi-font-family:" +
"\r\n宋体;color:#FF6600'>参与人员信息 </span></strong><b><span lang=EN-US style='color:#FF6600'><o:p></o:p></span></b></p></div>");
                // With no history rows, the intro paragraph and the participants table are left
                // out entirely, and the section heading just written stands with nothing under it.
                // The same test guards the bid-record table further down.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Writes the intro line, then opens a table with exactly one row. The row
                    // stays open while the loop appends one cell per history row; the Append after
                    // the loop closes both the row and the table.
                    strData.Append("<p style='word-break:break-all'>本次游戏所有参与人员列表 </p>" +
                    "\r\n                    <table class=MsoNormalTable border=0 cellspacing=0 cellpadding=0 width=\"80%\"" +
                    "\r\n                     style='width:80.0%;mso-cellspacing:0cm;mso-yfti-tbllook:1184;mso-padding-alt:" +
                    "\r\n                     1.5pt 1.5pt 1.5pt 1.5pt'>" +
                    "\r\n                     <tr style='mso-yfti-irow:0;mso-yfti-firstrow:yes;mso-yfti-lastrow:yes'>");
                    // Every history row becomes a cell in the same table row, so participants run
                    // side by side across one row. There is no de-duplication: a user with three
                    // bids appears in three cells.
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // This loop reads the column as "UserId" and the bid-record loop reads
                        // "UserID". DataRow's indexer by name falls back to a case-insensitive
                        // column match, so both resolve to the same column.
                        int userid = EvreTix.Common.DataConverter.CLng(dr["UserId"]);
                       // A history row whose user cannot be found produces no cell. The number of
                       // participant cells can therefore be lower than the bid count in the
                       // summary.
                       M_UserInfo umodel = buser.GetUserByUserID(userid);
                        if (umodel != null)
                        {
                            // Each cell shows the stored user name as a link opening in a new
                            // window. The link target is SiteUrl for every user, so no user id
                            // appears in the link.
                            strData.Append("<td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                    "\r\n                      padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                    "\r\n                      <p class=MsoNormal style='word-break:break-all'><span lang=EN-US></span><span" +
                    "\r\n                      lang=EN-US style='font-size:9.0pt;color:#666666'><br>" +
                    "\r\n                      <a href=" + SiteConfig.SiteInfo.SiteUrl + " target=\"_blank\">" + umodel.UserName + "</a> <o:p></o:p></span></p>" +
                    "\r\n                      </td>");

                        }

                    }
                    // Closes the single row and the table opened before the loop. If every user
                    // lookup failed, the row is closed with no cells in it.
                    strData.Append(" </tr></table>");
                }
                
              
                // The spacer paragraph and the bid-record heading are written whether or not any
                // history exists, just like the participants heading.
                strData.Append("<p style='word-break:break-all'><span lang=EN-US>&nbsp;</span></p>" +
"\r\n" +
"\r\n<div style='border:none;border-bottom:solid #FF6600 1.5pt;padding:0cm 0cm 0cm 0cm;" +
"\r\nmargin-bottom:7.5pt'>" +
"\r\n" +
"\r\n<p style='word-break:break-all'><strong><span style='font-family:宋体;mso-bidi-font-family:" +
"\r\n宋体;color:#FF6600'>拍卖记录信息 </span></strong><b><span lang=EN-US style='color:#FF6600'><o:p></o:p></span></b></p>" +
"\r\n</div>");
               
               
                // Same guard as the participants table, since both tables read the same dt. With
                // no rows, the document goes straight from this heading to the closing tags.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Header row with four columns in a fixed order: ID, IP, 出价信息 and 出价. The
                    // per-row cells below fill them with the user name, the masked address, the
                    // row's AddTime and its BidPrice, so any change to the order here must be
                    // mirrored there.
                    strData.Append("<table class=MsoNormalTable border=0 cellspacing=0 cellpadding=0" +
                 "\r\n                 style='mso-cellspacing:0cm;mso-yfti-tbllook:1184;mso-padding-alt:0cm 0cm 0cm 0cm'>" +
                 "\r\n                 <tr style='mso-yfti-irow:0;mso-yfti-firstrow:yes'>" +
                 "\r\n                  <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                 "\r\n                  padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                 "\r\n                  <p style='word-break:break-all'><strong><span lang=EN-US style='font-family:" +
                 "\r\n                  宋体;mso-bidi-font-family:宋体;color:#666666'>ID</span></strong><span lang=EN-US" +
                 "\r\n                  style='color:#666666'><o:p></o:p></span></p>" +
                 "\r\n                  </td>" +
                 "\r\n                  <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                 "\r\n                  padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                 "\r\n                  <p style='word-break:break-all'><strong><span lang=EN-US style='font-family:" +
                 "\r\n                  宋体;mso-bidi-font-family:宋体;color:#666666'>IP</span></strong><span lang=EN-US" +
                 "\r\n                  style='color:#666666'><o:p></o:p></span></p>" +
                 "\r\n                  </td>" +
                 "\r\n                  <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                 "\r\n                  padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                 "\r\n                  <p style='word-break:break-all'><strong><span style='font-family:宋体;" +
                 "\r\n                  mso-bidi-font-family:宋体;color:#666666'>出价信息</span></strong><span lang=EN-US" +
                 "\r\n                  style='color:#666666'><o:p></o:p></span></p>" +
                 "\r\n                  </td>" +
                 "\r\n                  <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                 "\r\n                  padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                 "\r\n                  <p style='word-break:break-all'><strong><span style='font-family:宋体;" +
                 "\r\n                  mso-bidi-font-family:宋体;color:#666666'>出价</span></strong><span lang=EN-US" +
                 "\r\n                  style='color:#666666'><o:p></o:p></span></p>" +
                 "\r\n                  </td>" +
                 "\r\n                 </tr>");

                    // Writes one table row per history row, in the order dt returns them. Unlike
                    // the participants loop, a row is written even when its user cannot be
                    // resolved; that row simply has an empty first cell.
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // A second lookup of the same user for each row. Results from the
                        // participants loop are not reused, so a user who fails there fails here
                        // too, but this time the row is still written.
                        M_UserInfo umodel = buser.GetUserByUserID(EvreTix.Common.DataConverter.CLng(dr["UserID"]));
                        // Stays empty when the user is null or has a UserID of zero or less. The
                        // first cell of that row is then blank, but its IP, time and price are
                        // still shown.
                        string userName = "";
                        if (umodel!=null && umodel.UserID > 0)
                        {
                            // The name is inserted into the markup exactly as stored, the same way
                            // the participants cells insert it.
                            userName = umodel.UserName;
                        }
                        // ToString on the raw column value. For a database null, DBNull.ToString
                        // returns an empty string, and the check below then leaves the IP cell
                        // empty.
                        string ip = dr["IP"].ToString();
                        // Holds the masked address written to the IP cell. It stays empty when the
                        // stored value is empty.
                        string text = "";
                        if (!string.IsNullOrEmpty(ip))
                        {
                            // Splits only on '.', and empty parts are kept. So "1..2" splits into
                            // "1", "" and "2" and is written as "1..*". Addresses using other
                            // separators are not split and collapse to a single "*".
                            string[] data = ip.Split('.');
                            if (data != null && data.Length > 0)
                            {
                                // The loop visits every part. Which part is hidden is decided only
                                // by its index, never by its content.
                                for (int i = 0; i < data.Length; i++)
                                {
                                    // Only the final index is replaced. The output therefore has
                                    // as many dots as the input, and every kept part appears
                                    // unchanged.
                                    if (i != data.Length - 1)
                                    {
                                        // Keeps this part and puts its separating dot back, since
                                        // Split removed it.
                                        text += data[i] + ".";
                                    }
                                    else
                                    {
                                        // The last part is replaced by "*" rather than appended,
                                        // so its digits never reach the document.
                                        text += "*";
                                    }
                                }
                            }
                        }
                        // The row's cells follow the header order. AddTime and BidPrice come out
                        // through the raw column values' own ToString, not through the "0.00"
                        // format used for the summary prices. A stored price is therefore shown
                        // with whatever digits its type prints, prefixed with ¥. Every row carries
                        // the same mso-yfti-irow value.
                        strData.Append("" +
                         "\r\n                         <tr style='mso-yfti-irow:1'>" +
                          "\r\n                          <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                          "\r\n                          padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                          "\r\n                          <p class=MsoNormal style='word-break:break-all'><span lang=EN-US" +
                          "\r\n                          style='font-size:9.0pt;color:#666666'>" + userName + "<o:p></o:p></span></p>" +
                          "\r\n                          </td>" +
                          "\r\n                          <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                          "\r\n                          padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                          "\r\n                          <p class=MsoNormal style='word-break:break-all'><span lang=EN-US" +
                          "\r\n                          style='font-size:9.0pt;color:#666666'>" + text + "<o:p></o:p></span></p>" +
                          "\r\n                          </td>" +
                          "\r\n                          <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                          "\r\n                          padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                          "\r\n                          <p class=MsoNormal style='word-break:break-all'><span lang=EN-US" +
                          "\r\n                          style='font-size:9.0pt;color:#666666'>" + dr["AddTime"].ToString() + "<o:p></o:p></span></span></p>" +
                          "\r\n                          </td>" +
                          "\r\n                          <td style='border:solid #999999 1.0pt;mso-border-alt:solid #999999 .75pt;" +
                          "\r\n                          padding:3.0pt 3.0pt 3.0pt 3.0pt'>" +
                          "\r\n                          <p class=MsoNormal style='word-break:break-all'><span lang=EN-US" +
                          "\r\n                          style='font-size:9.0pt;color:#666666'>¥" + dr["BidPrice"].ToString() + "<o:p></o:p></span></p>" +
                          "\r\n                          </td>" +
                          "\r\n                         </tr>");

                    }
                    // Closes the bid-record table. It is written only inside the same guard that
                    // opened the table, so the open and close tags always pair.
                    strData.Append("</table>");
                }
                // Closes the Section1 div opened right after the body tag in the first chunk, then
                // body and html. This closing is written for every exported record, whatever the
                // two table guards decided.
                strData.Append("</div>" +
"\r\n</body>" +
"\r\n</html>" +
"\r\n");

                // The headers are set only after the whole document has been built, and only on
                // the path where a document exists. The msword content type makes the browser
                // treat the HTML as a word-processor file rather than render it as a page.
                Response.AppendHeader("Content-Type", "application/msword");
                // Sent as an attachment named with MakeFileRndName's result plus ".doc". Nothing
                // from the record, such as cid or the product name, goes into the file name.
                Response.AppendHeader("Content-disposition", "attachment; filename=" + EvreTix.Common.DataSecurity.MakeFileRndName() + ".doc");
                // Response.Write with an object writes its ToString. The entire built document
                // therefore goes out in one write, after the headers above.
                Response.Write(strData);
            }
        }

       
    }
}
