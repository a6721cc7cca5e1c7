/*
 * Shows one order, chosen by the orderId query-string value, in a DataList and then marks it as
 * read by setting its IsLook field to "1".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;

namespace Plastic.admin
{
    public class ShowOrder : System.Web.UI.Page
    {
        protected Panel Panel1;
        protected DataList DataList1;

        private OrderInfoBLL objOrder = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(8);</script>");
            objOrder = new OrderInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                // Bind runs only on first load, so the order is marked read once per visit and not
                // on postbacks.
                Bind();
            }
        }
        private void Bind()
        {
            if (Request.QueryString["orderId"] != null)
            {
                string id=Request.QueryString["orderId"].ToString().Trim();
                DataList1.DataSource = objOrder.QueryInfo("OrderId",id);
                DataList1.DataBind();
                //修改订单表的阅读状态
                objOrder.UpdateByOrderId("IsLook","1",id);
            }
        }
    }
}
