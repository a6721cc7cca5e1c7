namespace Plastic.admin
{
    public partial class AddProduct
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Image img;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::eWebEditorExt.UI.eWebEditorExt txtInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnRest;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
