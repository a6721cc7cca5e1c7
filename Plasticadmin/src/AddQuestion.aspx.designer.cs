namespace Plastic.admin
{
    public partial class AddQuestion
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::eWebEditorExt.UI.eWebEditorExt txtQuestionInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnRest;
    }
}
