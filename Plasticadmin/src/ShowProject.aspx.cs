/*
 * Shows one project in a details view, chosen by the ProjectId query value on the first load.
 * Without that value the view stays unbound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class ShowProject : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered as a startup script so CreateInfo runs after the page's elements have
            // been rendered.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");

            ProjectInfoBLL objProject = new ProjectInfoBLL(Server.MapPath("../database/#%#.asa"));

            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["ProjectId"] != null)
                {
                    // The collection returned by QueryInfo is bound directly; the details view
                    // shows its first item.
                    this.DetailsView1.DataSource = objProject.QueryInfo("ProjectId", Request.QueryString["ProjectId"].ToString().Trim());
                    this.DetailsView1.DataBind();
                }
            }
        }
    }
}
