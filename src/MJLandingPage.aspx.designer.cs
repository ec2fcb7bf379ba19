namespace SysaLin
{
    public partial class MJLandingPage
    {
        protected global::System.Web.UI.WebControls.Literal LiteralTitle;
        protected global::System.Web.UI.WebControls.Label LabelHead;
        protected global::System.Web.UI.WebControls.Label LabelContent;
        protected global::System.Web.UI.WebControls.Label LabelNadpis;
        protected global::System.Web.UI.WebControls.Label LabelArtist;
        protected global::System.Web.UI.WebControls.Label LabelRunText;
    }
}
