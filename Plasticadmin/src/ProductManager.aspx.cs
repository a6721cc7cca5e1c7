/*
 * Admin list of products in a paged GridView, with row deletion and search by product name or by
 * product type name. A type search finds types by name through the type data-access object and
 * then lists products for the first match's id. ViewState["search"] marks the grid as showing
 * search results, so paging re-runs the search. Bind clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Models;
namespace Plastic.admin
{
    public partial class ProductManager : System.Web.UI.Page
    {
        ProductInfoBLL objProductInfo = null;
        /// <summary>
        /// A second data-access object, used only to turn a type name into a type id during search.
        /// </summary>
        ProducTypeInfoBLL objProductType = null;
         protected void Page_Load(object sender, EventArgs e)
        {
           Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(3);</script>");
            objProductInfo = new ProductInfoBLL(Server.MapPath("../database/#%#.asa"));
            objProductType = new ProducTypeInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                Bind();
            }

        }
        /// <summary>
        /// 绑定产品信息
        /// </summary>
        private void Bind()
        {
            // Clearing the flag makes first load, delete and unfiltered paging show the full
            // product list.
            ViewState["search"] = null;
            GridView1.DataSource = objProductInfo.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objProductInfo.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

            // The clicked row's key is read from DataKeys before rebinding.
            int ProductId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objProductInfo.DeleteByProductId(ProductId) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinds after a delete whatever the result, which also drops any active search.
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
            // PageIndex is zero-based and the label is one-based, so index 1 shows 2.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //查询后翻页时按原查询条件绑定
            if (ViewState["search"] != null)
            {
                // Re-runs the search with the text box value kept across the postback, so the next
                // page uses the same criteria.
                btnSeach_Click(sender, e);
            }
            else
            {
                Bind();
            }
        }
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<ProductInfo> list = new List<ProductInfo>();
            // Assigned only when a matching type is found.
            string productTypeId;
            if (txtValue.Text == "")
            {
                // An empty value only shows an alert. The grid and the flag are unchanged.
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "infomation", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                // The value "0" searches by product name and any other value searches by type
                // name.
                if (DropDownList1.SelectedValue == "0")
                {
                    list = objProductInfo.QueryInfo("ProductName", txtValue.Text.Trim());
                }
                else
                {
                    List<ProducTypeInfo> types = objProductType.QueryInfo("ProductType", txtValue.Text.Trim().ToString());
                    // With no matching type the list stays empty and the not-found alert follows.
                    // With several matches, only products of the first type are listed.
                    if (types.Count > 0)
                    {
                        productTypeId = types[0].ProductTypeId.ToString();
                        list = objProductInfo.QueryInfo("ProductTypeId", productTypeId);
                    }
                }
                // When nothing matches, the previous grid and flag remain and only an alert is
                // shown.
                if (list.Count > 0)
                {
                    GridView1.DataSource = list;
                    GridView1.DataBind();
                    lbTotl.Text = list.Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                    // Set only after a non-empty result is bound.
                    ViewState["search"] = true;
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }
            }
        }
    }
}
