/*
 * Shows one job record in a DetailsView. On the first GET, a JobId from the query string is
 * trimmed and passed to QueryInfo, and the result is bound. Without the parameter, or on a
 * postback, the view stays unbound. The client CreateInfo call is registered on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class ShowJobInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            JobInfoBLL objJob = new JobInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["JobId"] != null)
                {
                    DetailsView1.DataSource = objJob.QueryInfo("JobId", Request.QueryString["JobId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
