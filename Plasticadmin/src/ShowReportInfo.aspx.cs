/*
 * Shows one report record in a details view, chosen by the ReportId query value, on the first
 * request only. Without a ReportId the view stays unbound and renders no data.
 */
using System;

using System.Web;

using SolleTra;

namespace Plastic.admin
{
    public class ShowReportInfo : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.DetailsView DetailsView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            BLL.ReporInfoBLL objReport = new BLL.ReporInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack) 
            {
                        if (Request.QueryString["ReportId"] != null)
                        {
                            DetailsView1.DataSource = objReport.QueryInfo("ReportId", Request.QueryString["ReportId"].ToString().Trim());

                            DetailsView1.DataBind();
                        }
            }
        }
    }
}
