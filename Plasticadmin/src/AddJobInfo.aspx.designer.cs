namespace Plastic.admin
{
    public partial class AddJobInfo
    {
        protected global::System.Web.UI.WebControls.TextBox txtJobName;
        protected global::System.Web.UI.WebControls.DropDownList drpJobType;
        protected global::System.Web.UI.WebControls.TextBox txtNum;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtJobInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnRest;
    }
}
