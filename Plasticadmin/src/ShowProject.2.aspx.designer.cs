namespace Plastic.admin
{
    public partial class ShowProject
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
    }
}
