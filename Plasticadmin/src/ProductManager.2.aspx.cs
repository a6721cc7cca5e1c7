/*
 * Lists products in a paged GridView with delete, a hover highlight and a search. btnSeach_Click
 * filters either by product name or, through the product type BLL, by the id of the type whose
 * name was entered, and binds the result to the same grid. Paging and delete call Bind, which
 * always loads the full product list, so a search result is replaced by the complete list on the
 * next page change or delete.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;
using Models;
namespace Plastic.admin
{
    public class ProductManager : System.Web.UI.Page
    {
        protected DropDownList DropDownList1;
        protected TextBox txtValue;
        protected Button btnSeach;
        protected GridView GridView1;
        protected Label lbTotl;
        protected Label lbCurrent;
        protected Label lbPage;

        private ProductInfoBLL objProductInfo = null;
        /// <summary>
        /// Only the search by type uses this, to turn a type name into its id.
        /// </summary>
        private ProducTypeInfoBLL objProductType = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(3);</script>");
            objProductInfo = new ProductInfoBLL(Server.MapPath("../database/Admin.mdb"));
            objProductType = new ProducTypeInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            } 
        }
        private void Bind()
        {
            GridView1.DataSource = objProductInfo.QueryInfo("All",null);
            GridView1.DataBind();
            lbTotl.Text = objProductInfo.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The key comes from the grid's DataKeys for the clicked row, not from the row's
            // cells.
            int id=Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objProductInfo.DeleteByProductId(id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息删除成功！',300,180,'提示');</script>");
            }
            Bind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<ProductInfo> objList = new List<ProductInfo>();
            // Compares the untrimmed text, so only a completely empty box is rejected.
            if (txtValue.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "infomation", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
                return;
            }
            // The value "0" selects the name search; any other value selects the type search.
            if (DropDownList1.SelectedValue == "0")
            {
                objList = objProductInfo.QueryInfo("ProductName", txtValue.Text.Trim());
            }
            else
            {
                // Index [0] takes the first matching type, so this branch needs at least one type
                // whose name matches the entered text; the id is passed on as a string.
                string productTypeId = objProductType.QueryInfo("ProductType", txtValue.Text.Trim().ToString())[0].ProductTypeId.ToString();
                objList = objProductInfo.QueryInfo("ProductTypeId", productTypeId);
            }
            // An empty result leaves the grid as it was and only shows the not-found alert.
            if (objList.Count > 0)
            {
                GridView1.DataSource = objList;
                GridView1.DataBind();                
                // The totals reflect the filtered list, and PageCount is read after DataBind.
                lbTotl.Text = objList.Count.ToString();
                lbPage.Text = GridView1.PageCount.ToString();
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
            }
        }
    }
}
