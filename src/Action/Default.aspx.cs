/*
 * On the first request, the page loads the competition rows whose ComState is 1 and binds them to
 * the repeater. Postbacks skip this, so the repeater keeps its earlier binding. GetName is a
 * public helper that looks up a product by id and returns one of its fields as text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class Action_Default : System.Web.UI.Page
{
    B_Compete bcompete = new B_Compete();
    B_Product bproduct = new B_Product();
    B_CompleteHistory bcomhistory = new B_CompleteHistory();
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
        string strWhere = " AND ComState=1";
        DataTable list = bcompete.Select_Con(strWhere);
        if (list != null)
        {
            repeater.DataSource = list.DefaultView;
            repeater.DataBind();
        }
        // The table is released only after DataBind has read its default view.
        if (list != null)
        {
            list.Dispose();
        }
    }
    /// <summary>
    /// Type "0" returns Proname, "1" returns Proinfo, and "2" returns ShiPrice. Any other type, or
    /// a missing product, returns an empty string. For example, a 100-character Proinfo comes back
    /// as its first 75 characters plus "...", which is 78 characters.
    /// </summary>
    public string GetName(string shopid, string type)
    {
        M_Product model = bproduct.GetproductByid(DataConverter.CLng(shopid));
        string name = "";
        if (model != null && type == "0")
        {
            name = model.Proname;
        }
        if (model != null && type == "1")
        {
            name = model.Proinfo;
            if (name != null && name.Length > 75)
            {
                name = name.Substring(0, 75) + "...";
            }
        }        
        if (model != null && type == "2")
        {
            name =model.ShiPrice.ToString();
        }
        return name;
    }
}
