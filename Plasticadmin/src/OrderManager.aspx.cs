/*
 * Lists orders in a paged GridView and lets an admin delete an order, set IsConsignment to 1 or 0
 * on checked rows, and filter by order id or by a status chosen in DropDownList2.
 * ViewState["search"] records whether the grid shows a status filter: Bind clears it and the
 * status handler sets it, so paging can rebind with the same filter. DropDownList1 switches
 * between the order-id text search and the status list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Sql;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class OrderManager : System.Web.UI.Page
    {
        private OrderInfoBLL objOrder = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(8);</script>");
            objOrder = new OrderInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }
        private void Bind()
        {
            // Clearing the flag makes later page changes show all orders again.
            ViewState["search"] = null;
            GridView1.DataSource = objOrder.QueryInfo("All", null);
            GridView1.DataBind();
            // The total comes from a second full query rather than from the list just bound.
            lbTotl.Text = objOrder.QueryInfo("All", null).Count.ToString();
            // PageCount is read after DataBind, once the grid has computed it from the data and
            // its page size.
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys holds the key of each row on the current page, so RowIndex picks the order
            // shown in that row.
            int orderId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objOrder.DeleteByOrderId(orderId) > 0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('订单信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinding after a delete also drops any active status filter.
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
            // PageIndex is zero-based while the label is one-based; for example, NewPageIndex 2
            // shows 3.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //按订单状态查询后翻页时按原状态绑定
            if (ViewState["search"] != null)
            {
                // sender and e are passed through unchanged; the status handler reads
                // DropDownList2's current selection directly.
                DropDownList2_SelectedIndexChanged(sender, e);
            }
            else
            {
                // An order-id search does not set the flag, so paging after one shows the full
                // list.
                Bind();
            }
        }
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            // Only value 0, the order-id mode, is handled here; the status mode runs from
            // DropDownList2's own change event.
            if (DropDownList1.SelectedItem.Value == "0")
            {
                if (txtOrderId.Text=="")
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的订单编号不能为空！',300,180,'提示');</script>");
                }
                else
                {
                    List<OrderInfo> list = objOrder.QueryInfo("OrderId", txtOrderId.Text.Trim());
                    // A non-null but empty list is still bound, which gives an empty grid and a
                    // count of 0.
                    if (list!=null)
                    {
                        GridView1.DataSource = list;
                        GridView1.DataBind();
                        lbTotl.Text = objOrder.QueryInfo("OrderId", txtOrderId.Text.Trim()).Count.ToString();
                        lbPage.Text = GridView1.PageCount.ToString();
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                    }
                }
            }
            
        }
        /// <summary>
        /// Sets IsConsignment to the given value for every checked row on the displayed page,
        /// taking each order id from DataKeys at the same index as the row. Each update is a
        /// separate call. The method then rebinds the full list, which also clears any filter.
        /// </summary>
        protected void Update(string value)
        {
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                // The cast assumes every data row's template contains a checkbox named chkEach.
                CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("chkEach");
                if (cb.Checked)
                {
                    string orderId = GridView1.DataKeys[i].Value.ToString().Trim();
                    objOrder.UpdateByOrderId("IsConsignment", value, orderId);
                }
            }
            Bind();
        }
        protected void lbnOK_Click(object sender, EventArgs e)
        {
            // Passing "1" sets IsConsignment to 1; lbnNo_Click below passes "0".
            Update("1");
        }

        protected void lbnNo_Click(object sender, EventArgs e)
        {
            Update("0");
        }
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value 0 shows the order-id box and search button; any other value shows the status
            // list instead.
            if (DropDownList1.SelectedItem.Value == "0")
            {
                this.txtOrderId.Visible = true;
                this.DropDownList2.Visible = false;
                btnSeach.Visible = true;
            }
            else
            {
                this.DropDownList2.Visible = true;
                txtOrderId.Visible = false;
                btnSeach.Visible = false;
            }
        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<OrderInfo> list = null;
            // Values 0 to 3 map to IsConsignment 1, IsConsignment 0, IsGoods 1 and IsGoods 0. Any
            // other value leaves list null and shows the not-found alert.
            if (DropDownList2.SelectedItem.Value == "0")
            {
                list = objOrder.QueryInfo("IsConsignment", "1");
            }
            else if (DropDownList2.SelectedItem.Value == "1")
            {
                list = objOrder.QueryInfo("IsConsignment", "0");
            }
            else if (DropDownList2.SelectedItem.Value == "2")
            {
                list = objOrder.QueryInfo("IsGoods", "1");
            }
            else if (DropDownList2.SelectedItem.Value == "3")
            {
                list = objOrder.QueryInfo("IsGoods", "0");
            }
            if (list != null)
            {
                GridView1.DataSource = list;
                GridView1.DataBind();
                lbTotl.Text = list.Count.ToString();
                lbPage.Text = GridView1.PageCount.ToString();
                // Marks the grid as filtered so that paging calls back into this handler.
                ViewState["search"] = true;
            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
            }

        }
    }
}
