namespace NT199ASP.Net
{
    public partial class LoginOK
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox addRead;
        protected global::System.Web.UI.WebControls.TextBox lenRead;
        protected global::System.Web.UI.WebControls.TextBox bufferRead;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox addWrite;
        protected global::System.Web.UI.WebControls.TextBox bufferWrite;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox url;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.TextBox keyName;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.TextBox oldPwd;
        protected global::System.Web.UI.WebControls.TextBox newPwd;
        protected global::System.Web.UI.WebControls.TextBox twoPwd;
        protected global::System.Web.UI.WebControls.Button Button5;
        protected global::System.Web.UI.WebControls.Button Button6;
    }
}
