namespace SysaLin
{
    public partial class registrace
    {
        protected global::System.Web.UI.WebControls.Literal FCBLinkRegistrace;
        protected global::System.Web.UI.HtmlControls.HtmlInputText jmeno;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword heslo;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword hesloznova;
        protected global::System.Web.UI.HtmlControls.HtmlInputText validate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText sms;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden objednat;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden sex;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden psc;
        protected global::System.Web.UI.WebControls.Button registrovat;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showNaplno;
        protected global::System.Web.UI.WebControls.Literal textzdarma;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl naplnohref;
    }
}
