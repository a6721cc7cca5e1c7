namespace Plastic.admin
{
    public partial class Top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
