namespace Plastic.admin
{
    public partial class ShowNew
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
    }
}
