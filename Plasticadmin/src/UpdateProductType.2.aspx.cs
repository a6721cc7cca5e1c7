/*
 * Renames the product type chosen by ProductTypeId in the query string. The first GET loads its
 * current name into txtValue. The button handler btnSeach_Click writes the edited name back and,
 * if a row changed, redirects to ProductTypeManager.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class UpdateProductType : System.Web.UI.Page
    {
        private ProducTypeInfoBLL objProductType = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
            objProductType = new ProducTypeInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                // The Count check guards the [0] index on the next line against an unknown id.
                if (Request.QueryString["ProductTypeId"] !=null && objProductType.QueryInfo("ProductTypeId", Request.QueryString["ProductTypeId"].ToString()).Count > 0)
                {
                    txtValue.Text = objProductType.QueryInfo("ProductTypeId", Request.QueryString["ProductTypeId"].ToString())[0].ProductType;
                }
            }
        }

        //提交
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            ProducTypeInfo objInfo=new ProducTypeInfo();
            objInfo.ProductType=txtValue.Text;
            // Convert.ToInt32 turns a missing id into 0; non-numeric text throws FormatException.
            objInfo.ProductTypeId=Convert.ToInt32(Request.QueryString["ProductTypeId"]);
            // When no row is updated, the page simply re-renders with the typed text.
            if (objProductType.UpdateByProductTypeId(objInfo) > 0)
            {
                Response.Redirect("ProductTypeManager.aspx");
            }
        }
    }
}
