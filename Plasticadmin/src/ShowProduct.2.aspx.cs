/*
 * Shows one product in a DetailsView. On the first GET, the ProductId query value is passed
 * untrimmed to QueryInfo, and the result is bound. Without the parameter, or on a postback, the
 * view stays empty. The client CreateInfo call is registered on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class ShowProduct : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
            ProductInfoBLL objProduct = new ProductInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["ProductId"] != null)
                {
                    DetailsView1.DataSource = objProduct.QueryInfo("ProductId", Request.QueryString["ProductId"]);
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
