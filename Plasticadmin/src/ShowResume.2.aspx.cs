/*
 * On first load, when a ResumeId query value is present, calls UpdateState for that id and then
 * shows the matching resume in a DetailsView.
 */
using System;
using BLL;
using Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Plastic.admin
{
    public class ShowResume : System.Web.UI.Page
    {
        protected Panel Panel1;
        protected DetailsView DetailsView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            // The BLL is created on every request, but it is used only on the first load.
            ResumeInfoBLL objResume = new ResumeInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["ResumeId"] != null)
                {
                    // UpdateState runs before the query, so the displayed record already includes
                    // its effect; it runs only on the initial request, not on postbacks.
                    objResume.UpdateState(Request.QueryString["ResumeId"].ToString().Trim());
                    DetailsView1.DataSource = objResume.QueryInfo("ResumeId", Request.QueryString["ResumeId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
                   
            }
        }
    }
}
