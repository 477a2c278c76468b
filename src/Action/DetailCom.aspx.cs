/*
 * On the first request, the page reads the competition id from the cid query value and loads that
 * record. If it exists, its CompeteXmlName goes into the name control. The button sends the same
 * id on to OutWord.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class Action_DetailCom : System.Web.UI.Page
{
    B_Compete bcompete = new B_Compete();
    B_CompSecretary bcomsec = new B_CompSecretary();
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Bind();         
        }
    }
    private void Bind()
    {
        int cid = DataConverter.CLng(Request.QueryString["cid"]);
        M_Compete cmodel = bcompete.GetSelect(cid);

        M_UserInfo mu = buser.GetLogin();

        // The field is filled only when a record with a positive ID comes back.
        if (cmodel != null && cmodel.ID > 0)
        {
            name.Value = cmodel.CompeteXmlName;  
        }
    }
    /// <summary>
    /// "0" maps to 启用 (enabled); any other value, including null, maps to 停用 (disabled).
    /// </summary>
    public string GetState(string states)
    {
        if (states == "0")
        {
            return "启用";
        }
        else
        {

            return "停用";
        }
    }
    protected void btn_Click1(object sender, EventArgs e)
    {
        // The id is read again from the query string and converted to a number before it goes into
        // the redirect URL.
        int cid = DataConverter.CLng(Request.QueryString["cid"]);
        Response.Redirect("OutWord.aspx?cid=" + cid);
    }
}
