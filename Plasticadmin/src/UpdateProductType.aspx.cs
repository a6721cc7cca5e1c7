/*
 * Renames one product type chosen by the ProductTypeId query value. The first load fills the text
 * box with the current name when the id exists, and the button handler saves the trimmed text and
 * returns to the type list on success.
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
    public partial class UpdateProductType : System.Web.UI.Page
    {
        private ProducTypeInfoBLL objProductType = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");

            objProductType = new ProducTypeInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // The lookup runs twice; the first call makes sure the [0] index in the second
                // call has a row.
                if (Request.QueryString["ProductTypeId"] != null && objProductType.QueryInfo("ProductTypeId", Request.QueryString["ProductTypeId"].ToString()).Count > 0)
                {
                    this.txtValue.Text = objProductType.QueryInfo("ProductTypeId", Request.QueryString["ProductTypeId"].ToString())[0].ProductType;
                }
            }
        }

        protected void btnSeach_Click(object sender, EventArgs e)
        {            
            if (txtValue.Text.Trim() == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
                // Returning early keeps an empty or all-space name from being saved.
                return;
            }
            ProducTypeInfo productType = new ProducTypeInfo();
            productType.ProductType = txtValue.Text.Trim();
            // A missing id converts to 0, and a non-numeric one makes Convert.ToInt32 throw
            // FormatException.
            productType.ProductTypeId = System.Convert.ToInt32(Request.QueryString["ProductTypeId"]);

            // When zero rows are updated, the page stays put without any message.
            if (objProductType.UpdateByProductTypeId(productType) > 0)
            {
                Response.Redirect("ProductTypeManager.aspx");
            }
        }
    }
}
