namespace Plastic.admin
{
    public partial class PersonTactics
    {
        protected global::eWebEditorExt.UI.eWebEditorExt txtContent;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
