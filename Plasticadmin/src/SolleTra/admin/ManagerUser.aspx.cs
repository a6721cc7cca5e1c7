/*
 * Lists administrator accounts in a paged GridView with row delete, and adds accounts from a user
 * name, a password and a permission picked in DropDownList1. Adding first checks the name with
 * QueryByName and refuses an existing one. Only a successful insert shows the success alert and
 * rebinds. Every bind reloads all accounts and refreshes the total and page-count labels.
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

namespace SolleTra.admin
{
    public partial class ManagerUser : System.Web.UI.Page
    {
        #region 声明对象
        /// <summary>
        /// Built in every Page_Load so the event handlers in the same request can use it.
        /// </summary>
        AdminBLL objAdmin = null;
        #endregion
        #region 页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request to restore the menu state after postbacks.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");//设置菜单状态
            objAdmin = new AdminBLL(Server.MapPath("../database/#%#.asa"));//实例化BLL
            #region 加载页面
            if (!Page.IsPostBack)
            {
                
                Bind();
            }
            #endregion
        }
        #endregion
        #region 绑定数据
        private void Bind()
        {
            GridView1.DataSource = objAdmin.QueryInfo("All", null);
            GridView1.DataBind();
            // Runs the query again to get the total.
            lbTotl.Text = (objAdmin.QueryInfo("All", null).Count).ToString();
            lbPage.Text = (GridView1.PageCount).ToString();
        }
        #endregion

        /// <summary>
        /// GridView删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            #region 绑定删除操作
            // The key of the clicked row, taken from DataKeys by its index on the current page.
            int adminId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            #region 删除资料库

            // Shows the alert only when DeleteById returns true; the grid is rebound either way.
            if (objAdmin.DeleteById(adminId))
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('管理员信息删除成功！',300,180,'提示');</script>");
            }
            Bind();
            #endregion
            #endregion
        }

        /// <summary>
        /// GridView行绑 鼠标经过和离开行的值都变色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        #region 分页功能
        /// <summary>
        /// GridView分页操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // Shown 1-based: NewPageIndex 0 gives "1".
            lbCurrent.Text = ((e.NewPageIndex) + 1).ToString() + "";
            Bind();
        }
        #endregion

        /// <summary>
        /// 增加管理员用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbnOk_Click(object sender, EventArgs e)
        {
            // Checks the raw text; the values saved below are trimmed.
            if (txtUserName.Text != "" && txtPwd.Text != "")
            {
                // A true result means the name is already taken, and no insert is attempted.
                if (objAdmin.QueryByName(txtUserName.Text.Trim()) == true)
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "checkName", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('该用户名已存在请重新输入！',300,180,'提示');</script>");

                }
                else
                {
                    AdminInfo objAdminInfo = new AdminInfo();
                    objAdminInfo.AdminName = txtUserName.Text.Trim();
                    objAdminInfo.AdminPwd = txtPwd.Text.Trim();
                    // Stores the selected item's display text, not its Value.
                    objAdminInfo.Purview = DropDownList1.SelectedItem.Text.ToString().Trim();
                    // If the insert returns false, no message appears and the grid is not rebound.
                    if (objAdmin.InsertInfo(objAdminInfo) == true)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "add", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('管理员信息添加成功！',300,180,'提示');</script>");
                        Bind();
                    }

                }
            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "check", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('用户名或密码不能为空！',300,180,'提示');</script>");
            }
        }
    }
}
