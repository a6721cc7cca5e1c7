namespace Plastic.admin
{
    public partial class OrderManager
    {
        protected global::System.Web.UI.WebControls.LinkButton lbnOK;
        protected global::System.Web.UI.WebControls.LinkButton lbnNo;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.TextBox txtOrderId;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
        protected global::System.Web.UI.WebControls.Button btnSeach;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lbTotl;
        protected global::System.Web.UI.WebControls.Label lbCurrent;
        protected global::System.Web.UI.WebControls.Label lbPage;
    }
}
