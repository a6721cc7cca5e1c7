/*
 * Shows one project record in a DetailsView. On the first GET, a ProjectId from the query string
 * is trimmed and passed to QueryInfo, and the result is bound. Without the parameter, or on a
 * postback, nothing is bound. The client CreateInfo call is registered on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class ShowProject : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            ProjectInfoBLL ObjProject = new ProjectInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["ProjectId"] != null)
                {
                    DetailsView1.DataSource = ObjProject.QueryInfo("ProjectId", Request.QueryString["ProjectId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
