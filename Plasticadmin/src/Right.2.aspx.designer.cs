namespace Plastic.admin
{
    public partial class Right
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
