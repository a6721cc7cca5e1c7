/*
 * Manages orders in a paged GridView: delete, lookup by order id, filter by the IsConsignment or
 * IsGoods flag, and bulk setting of IsConsignment on checked rows. ViewState["search"] records
 * whether a flag filter is active. DropDownList2_SelectedIndexChanged sets it, Bind clears it, and
 * paging checks it to decide whether to re-run the filter or show the full list. DropDownList1
 * switches between the order-id text box with its button and the flag dropdown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;
using Models;
using Common;
using System.Collections.Generic;

namespace Plastic.admin
{
    public class OrderManager : System.Web.UI.Page
    {
        protected LinkButton lbnOK;
        protected LinkButton lbnNo;
        protected DropDownList DropDownList1;
        protected TextBox txtOrderId;
        protected DropDownList DropDownList2;
        protected Button btnSeach;
        protected GridView GridView1;
        protected Label lbTotl;
        protected Label lbCurrent;
        protected Label lbPage;

        private OrderInfoBLL objOrder = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(8);</script>");
            objOrder = new OrderInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        #region 绑定数据
        private void Bind()
        {
            // Clearing the flag here means every full rebind, including those after delete and
            // bulk update, drops the active filter.
            ViewState["search"] = null;
            GridView1.DataSource = objOrder.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objOrder.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        #endregion
        #region 删除
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            #region

            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objOrder.DeleteByOrderId(id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('订单信息删除成功！',300,180,'提示');</script>");
            }
            Bind();
            #endregion
        }

        #endregion

        #region 鼠标移动到GridView显示其他样式
        /// <summary>
        /// 鼠标移动到GridView显示其他样式事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region 鼠标添加如Move事件，让鼠标变成一手型
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");

            }
            #endregion
        }
        #endregion

        #region 页面分页索引绑定
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //按订单状态查询后翻页时按原状态绑定
            if (ViewState["search"] != null)
            {
                // Re-runs the filter with the current DropDownList2 selection; the paging
                // arguments are passed through as plain EventArgs.
                DropDownList2_SelectedIndexChanged(sender, e);
            }
            else
            {
                Bind();
            }
        }
        #endregion
        #region 查询
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<OrderInfo> lst;
            // Only the value "0" (search by order id) is handled; other values do nothing here,
            // and the button is hidden in that mode.
            if (DropDownList1.SelectedItem.Value == "0")
            {
                if (txtOrderId.Text == "")
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的订单编号不能为空！',300,180,'提示');</script>");
                    return;
                }
                lst = objOrder.QueryInfo("OrderId", txtOrderId.Text.Trim());
                // The not-found alert is shown only when QueryInfo returns null.
                if (lst != null)
                {
                    GridView1.DataSource = lst;
                    GridView1.DataBind();
                    // The total comes from a second run of the same query.
                    lbTotl.Text = objOrder.QueryInfo("OrderId", txtOrderId.Text.Trim()).Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }

            }
        }
        #endregion
        #region 更新
        /// <summary>
        /// Walks only the rows on the current page and writes value into IsConsignment for each row
        /// whose chkEach box is checked. It then calls Bind, which shows the full list and clears
        /// the filter flag.
        /// </summary>
        protected void Update(string value)
        {
            //进行循环判断选中
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)GridView1.Rows[i].FindControl("chkEach");
                //判断控制项是否选中
                if (chk.Checked == true)
                {
                    // DataKeys[i] lines up with Rows[i], so the key belongs to the checked row.
                    string id = GridView1.DataKeys[i].Value.ToString().Trim();
                   objOrder.UpdateByOrderId("IsConsignment", value, id);
                    
                }


            }
            Bind();
        }
        protected void lbnOK_Click(object sender, EventArgs e)
        {
            // Sets IsConsignment to "1" on the checked rows.
            Update("1");
        }
        protected void lbnNo_Click(object sender, EventArgs e)
        {
            // Sets IsConsignment to "0" on the checked rows.
            Update("0");
        }
        #endregion
        /// <summary>
        /// The value "0" shows the text box and search button. Other values show DropDownList2 and
        /// hide the button, because that list filters on its own change event.
        /// </summary>
        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropDownList1.SelectedItem.Value == "0")
            {
                txtOrderId.Visible = true;
                DropDownList2.Visible = false;
                btnSeach.Visible = true;
            }
            else
            {
                DropDownList2.Visible = true;
                txtOrderId.Visible = false;
                btnSeach.Visible = false;
            }
        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<OrderInfo> lst = null;
            // Mapping: "0" gives IsConsignment=1, "1" gives IsConsignment=0, "2" gives IsGoods=1,
            // and "3" gives IsGoods=0. Any other value leaves lst null, which shows the not-found
            // alert.
            if (DropDownList2.SelectedItem.Value == "0")
            {
                lst = objOrder.QueryInfo("IsConsignment", "1");
            }
            else
                if (DropDownList2.SelectedItem.Value == "1")
                {
                    lst = objOrder.QueryInfo("IsConsignment", "0");
                }
                else
                    if (DropDownList2.SelectedItem.Value == "2")
                    {
                        lst = objOrder.QueryInfo("IsGoods", "1");
                    }
                    else
                        if (DropDownList2.SelectedItem.Value == "3")
                        {
                            lst = objOrder.QueryInfo("IsGoods", "0");
                        }
            if (lst != null)
            {
                GridView1.DataSource = lst;
                GridView1.DataBind();
                lbTotl.Text = lst.Count.ToString();
                lbPage.Text = GridView1.PageCount.ToString();
                // The filter flag is set only after a filter has bound successfully, so paging
                // repeats only filters that actually bound.
                ViewState["search"] = true;
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
            }
        }
    }
}
