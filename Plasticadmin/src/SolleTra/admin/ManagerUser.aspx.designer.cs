namespace SolleTra.admin
{
    public partial class ManagerUser
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtPwd;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.LinkButton lbnOk;

        protected global::System.Web.UI.WebControls.LinkButton lbnExit;

        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.Label lbTotl;

        protected global::System.Web.UI.WebControls.Label lbCurrent;

        protected global::System.Web.UI.WebControls.Label lbPage;
    }
}
