namespace Plastic.admin
{
    public partial class DistributorManager
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.TextBox txtValue;
        protected global::System.Web.UI.WebControls.Button btnSeach;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lbTotl;
        protected global::System.Web.UI.WebControls.Label lbCurrent;
        protected global::System.Web.UI.WebControls.Label lbPage;
    }
}
