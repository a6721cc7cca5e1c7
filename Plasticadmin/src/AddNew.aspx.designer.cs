namespace Plastic.admin
{
    public partial class AddNew
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;

        protected global::eWebEditorExt.UI.eWebEditorExt txtContent;

        protected global::System.Web.UI.WebControls.Button btnSubmit;

        protected global::System.Web.UI.WebControls.Button btnRest;
    }
}
