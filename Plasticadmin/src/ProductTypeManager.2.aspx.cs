/*
 * Lists product categories in a paged GridView, deletes a category only when no product references
 * it, and adds new categories from the txtValue box. It holds two data access objects: one for
 * categories, and one for products that is used only to look for references before a delete. Each
 * change rebinds the grid through Bind, which re-queries all categories and refreshes the record
 * and page counts.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class ProductTypeManager : System.Web.UI.Page
    {
        ProducTypeInfoBLL objProducType = null;
        /// <summary>
        /// Used only by the delete handler to find products in a category.
        /// </summary>
        ProductInfoBLL objProduct = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
            objProduct = new ProductInfoBLL(Server.MapPath("../database/Admin.mdb"));
            objProducType = new ProducTypeInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            GridView1.DataSource = objProducType.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objProducType.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            int Id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            // Looks up products by category id, passed as a string; any match blocks the delete
            // and shows an alert instead.
            if (objProduct.QueryInfo("ProductTypeId", Id + "").Count > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "type", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('用产品属于该类别，不能删除！',300,180,'提示');</script>");
            }
            else
            {
                if (objProducType.DeleteByProductTypeId(Id) > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品类别删除成功！',300,180,'提示');</script>");
                }
            }
            // Rebinds in both outcomes so the grid reflects the database.
            Bind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Highlights the row on hover, saving its old color in a script variable so
                // onmouseout can restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // Converts the zero-based page index to the one-based number shown; for example, index
            // 0 shows 1.
            lbCurrent.Text = e.NewPageIndex + 1 + "";
            Bind();
        }

        /// <summary>
        /// Adds a category from txtValue. A blank value is refused, and so is a name that QueryInfo
        /// already finds under ProductType; otherwise the name is inserted.
        /// </summary>
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            if (txtValue.Text.Trim() == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                if (objProducType.QueryInfo("ProductType", txtValue.Text.Trim()).Count > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "tishi", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('该产品类别已存在，请重新输入！',300,180,'提示');</script>");
                }
                else
                {
                    ProducTypeInfo model = new ProducTypeInfo();
                    model.ProductType = txtValue.Text.Trim();
                    if (objProducType.InsertInfo(model) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品类别添加成功！',300,180,'提示');</script>");
                        // Rebinds only after a successful insert; refused or failed input leaves
                        // the grid as it was.
                        Bind();
                    }
                }
            }
        }
    }
}
