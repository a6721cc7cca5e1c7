namespace Plastic.admin
{
    public partial class ShowJobInfo
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
    }
}
