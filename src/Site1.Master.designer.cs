namespace SysaLin
{
    public partial class Site1
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loginMJ;
        protected global::System.Web.UI.WebControls.Literal FCBLink;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LoginName;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword LoginPass;
        protected global::System.Web.UI.WebControls.Button SubmitButton;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LogOnMJ;
        protected global::System.Web.UI.WebControls.Literal LiteralLogOnMJ;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder mainContent;
        protected global::System.Web.UI.WebControls.Literal copyrightYear;
    }
}
