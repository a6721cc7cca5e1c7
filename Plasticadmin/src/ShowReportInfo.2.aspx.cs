/*
 * Shows one report in DetailsView1, selected by the ReportId query value on the first load;
 * without that value nothing is bound. The CreateInfo startup script is registered on every
 * request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Plastic.admin
{
    public partial class ShowReportInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            // A local variable, since only the first load uses it.
            BLL.ReporInfoBLL objReport = new BLL.ReporInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                //加载报告信息
                if (Request.QueryString["ReportId"] != null)
                {
                    DetailsView1.DataSource = objReport.QueryInfo("ReportId", Request.QueryString["ReportId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
