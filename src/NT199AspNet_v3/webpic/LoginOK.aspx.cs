/*
 * The account page is reachable only while the session holds the id set by a successful login.
 * Logout clears the session, so the next load redirects back to Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using App_Code;

namespace NT199ASP.Net
{
    public partial class LoginOK : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["IAID"] == null)
                Response.Redirect("Default.aspx");
        }

        protected void TextBox8_TextChanged(object sender, EventArgs e)
        {

        }

        //登出事件
        protected void Button6_Click(object sender, EventArgs e)
        {
            Session.Clear();
            DBHelper.Alertto("登出成功", "Default.aspx");

        }


    }
}
