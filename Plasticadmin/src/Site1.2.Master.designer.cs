namespace Plastic.admin
{
    public partial class Site1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm clock;
        protected global::System.Web.UI.WebControls.ImageButton imgExit;
        protected global::System.Web.UI.WebControls.Panel panel1;
        protected global::System.Web.UI.WebControls.Label lbTip;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
