namespace Plastic.admin
{
    public partial class UpdateProductType
    {
        protected global::System.Web.UI.WebControls.TextBox txtValue;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
