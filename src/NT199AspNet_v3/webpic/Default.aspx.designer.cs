namespace NT199ASP.Net
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox password;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.HiddenField HidIAID;
        protected global::System.Web.UI.WebControls.HiddenField HidDigest;
    }
}
