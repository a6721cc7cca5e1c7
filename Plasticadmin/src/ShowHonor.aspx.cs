/*
 * Shows one honor record in a details view, chosen by the HonorId query value on the first load.
 * Without that value the view is left unbound.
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
    public partial class ShowHonor : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The call to the client-side CreateInfo function with a fixed argument is registered
            // as a startup script, so it runs after the page's elements exist.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");

            HonorInfoBLL objHonor = new HonorInfoBLL(Server.MapPath("../database/#%#.asa"));

            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["HonorId"] != null)
                {
                    // QueryInfo returns a collection; the details view accepts it as a data source
                    // and shows its first item.
                    this.DetailsView1.DataSource = objHonor.QueryInfo("HonorId", Request.QueryString["HonorId"].ToString().Trim());
                    this.DetailsView1.DataBind();
                }
            }
        }
    }
}
