namespace SysaLin
{
    public partial class MJDefault
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl homePage;
        protected global::System.Web.UI.WebControls.TextBox SearchQuery;
        protected global::System.Web.UI.WebControls.HiddenField SearchCount;
        protected global::System.Web.UI.WebControls.HiddenField SearchStart;
        protected global::System.Web.UI.WebControls.ImageButton SearchButton;
        protected global::System.Web.UI.WebControls.Label LabelNews;
    }
}
