/*
 * Shows one product in a details view, chosen by the ProductId query value on the first load.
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
    public partial class ShowProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered as a startup script so CreateInfo runs after the page's elements have
            // been rendered.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
    
            ProductInfoBLL objProduct = new ProductInfoBLL(Server.MapPath("../database/#%#.asa"));

            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["ProductId"] != null)
                {
                    // Unlike the other detail pages, the id is passed without trimming, so
                    // surrounding spaces reach QueryInfo unchanged.
                    this.DetailsView1.DataSource = objProduct.QueryInfo("ProductId", Request.QueryString["ProductId"]);
                    this.DetailsView1.DataBind();
                }
            }
        }
    }
}
