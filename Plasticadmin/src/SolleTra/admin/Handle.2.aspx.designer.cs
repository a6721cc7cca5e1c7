namespace SolleTra.admin
{
    public partial class Handle
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
