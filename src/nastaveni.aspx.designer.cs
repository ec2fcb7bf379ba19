namespace SysaLin
{
    public partial class nastaveni
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loginForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputText jmeno;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword heslo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl accountForm;
        protected global::System.Web.UI.WebControls.Literal LiteralUserName;
        protected global::System.Web.UI.WebControls.Literal LiteralChannel;
        protected global::System.Web.UI.WebControls.Literal LiteralAccountType;
        protected global::System.Web.UI.WebControls.Literal LiteralFreePeriod;
        protected global::System.Web.UI.WebControls.Literal LiteralRevertAccountAfter;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword hesloold;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword heslonove;
        protected global::System.Web.UI.WebControls.Literal LiteralChangePassword;
    }
}
