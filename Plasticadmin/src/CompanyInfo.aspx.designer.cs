namespace Plastic.admin
{
    public partial class CompanyInfo
    {
        protected global::eWebEditorExt.UI.eWebEditorExt txtContent;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
