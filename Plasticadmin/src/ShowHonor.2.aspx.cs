/*
 * Shows one honor record in a DetailsView. On the first GET, a HonorId from the query string is
 * trimmed and passed to QueryInfo, and the result is bound. Without the parameter, or on a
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
    public partial class ShowHonor : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            HonorInfoBLL ObjHonor = new HonorInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["HonorId"] != null)
                {
                    DetailsView1.DataSource = ObjHonor.QueryInfo("HonorId", Request.QueryString["HonorId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
