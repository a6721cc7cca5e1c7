namespace Plastic.admin
{
    public partial class ShowOrder
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DataList DataList1;
    }
}
