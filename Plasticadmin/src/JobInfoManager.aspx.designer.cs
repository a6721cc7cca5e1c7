namespace Plastic.admin
{
    public partial class JobInfoManager
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lbTotl;
        protected global::System.Web.UI.WebControls.Label lbCurrent;
        protected global::System.Web.UI.WebControls.Label lbPage;
    }
}
