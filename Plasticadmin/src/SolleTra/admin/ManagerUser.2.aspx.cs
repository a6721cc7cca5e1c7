/*
 * Manages administrator accounts: GridView1 lists all admins with a total count, paging and row
 * deletion, and a form adds a new admin once the name is found to be unused. Page_Load creates
 * AdminBLL for every request and binds only on first load. Deletion, paging and a successful
 * insert each rebind the full list. AdminBLL reports delete and insert results as booleans.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace SolleTra.admin
{
    public partial class ManagerUser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            // The ../ path is resolved relative to this page's folder, so moving the page changes
            // which database file is opened.
            objAdmin = new AdminBLL(Server.MapPath("../database/Admin.mdb"));
            
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        /// <summary>
        /// 定义首页的界面绑定方法
        /// </summary>
        private BLL.AdminBLL objAdmin = null;
        
        private void Bind()
        {
            // QueryInfo("All", null) runs twice, once for the grid and once for the total.
            GridView1.DataSource = objAdmin.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objAdmin.QueryInfo("All", null).Count.ToString();
            // Read after DataBind, once the grid has paged the bound data.
            lbPage.Text = this.GridView1.PageCount.ToString();
        }
        /// <summary>
        /// 控件GridView删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The key comes from the grid's DataKeyNames for the clicked row.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            // The grid is rebound below whether or not this returns true.
            if (objAdmin.DeleteById(id))
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('管理员信息删除成功！',300,180,'提示');</script>");
            }
            Bind();
        }
        /// <summary>
        /// 隔行换色的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // currentcolor holds the row's colour so onmouseout can put it back.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");

            }
        }

        /// <summary>
        /// 控件的翻页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Set before Bind so the rebind shows the requested page.
            this.GridView1.PageIndex = e.NewPageIndex;
            // One-based display: NewPageIndex 2 shows 3.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }

        /// <summary>
        /// 提交按钮响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbnOk_Click(object sender, EventArgs e)
        {
            // The test uses the raw text while the saved values are trimmed, e.g. a name of "  "
            // passes here and is stored as an empty string.
            if (txtUserName.Text != "" && txtPwd.Text != "")
            {
                // True means the name already exists, which blocks the insert.
                if (objAdmin.QueryByName(txtUserName.Text.Trim()))
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "checkName", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('该用户名已存在请重新输入！',300,180,'提示');</script>");
                }
                else
                {
                    AdminInfo model = new AdminInfo();
                    model.AdminName = txtUserName.Text.Trim();
                    model.AdminPwd = txtPwd.Text.Trim();
                    // Purview takes the selected item's display text, not its Value.
                    model.Purview = DropDownList1.SelectedItem.Text.ToString().Trim();
                    // Bind runs only on success, so the new admin appears in the list, and the
                    // inputs keep their text.
                    if (objAdmin.InsertInfo(model))
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "add", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('管理员信息添加成功！',300,180,'提示');</script>");
                        Bind();
                    }
                }
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "check", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('用户名或密码不能为空！',300,180,'提示');</script>");
            }
        }

    }
}
