namespace Plastic.admin
{
    public partial class ShowApplication
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DataList DataList1;
        protected global::System.Web.UI.WebControls.Button btnOK;
    }
}
