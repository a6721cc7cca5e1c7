/*
 * Admin page that shows one order selected by the orderId query value in a DataList and then marks
 * that order as seen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
namespace Plastic.admin
{
    public partial class ShowOrder : System.Web.UI.Page
    {  
        /// <summary>
        /// Created again in Page_Load on every request.
        /// </summary>
        OrderInfoBLL objOrder = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(8);</script>");
            objOrder = new OrderInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            if (Request.QueryString["orderId"] != null)
            {
                string orderId = Request.QueryString["orderId"].ToString().Trim();
                DataList1.DataSource = objOrder.QueryInfo("OrderId", orderId);
                DataList1.DataBind();
                // Runs after binding, on every first-load view of the order. It sets IsLook to "1"
                // each time, even when the order was already marked.
                objOrder.UpdateByOrderId("IsLook", "1", orderId);
            }
        }
    }
}
