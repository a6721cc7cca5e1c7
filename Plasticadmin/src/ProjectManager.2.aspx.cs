/*
 * Lists projects in a paged GridView with row delete and search by project name. Bind loads every
 * record and sets the total and page-count labels. Deleting and paging call Bind and so return to
 * the full list. A search binds only its matches, or shows an alert when nothing matches.
 */
using System;
using System.Data;
using Models;
using BLL;
using Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;


namespace Plastic.admin
{
    public class ProjectManager : System.Web.UI.Page
    {
        protected TextBox txtValue;
        protected Button btnSeach;
        protected GridView GridView1;
        protected Label lbTotl;
        protected Label lbCurrent;
        protected Label lbPage;

        private ProjectInfoBLL objProject = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            objProject = new ProjectInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        
        }
        #region 绑定数据
        private void Bind()
        {
            // QueryInfo runs twice in this method: once for the grid and once for the count.
            GridView1.DataSource = objProject.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objProject.QueryInfo("All", null).Count.ToString();
            // PageCount is read after DataBind because it depends on the bound rows and the page
            // size.
            lbPage.Text = GridView1.PageCount.ToString();
        }
        #endregion
        #region 删除
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            #region

            // The key belongs to the clicked row; e.RowIndex is its position on the current page.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objProject.DeleteByProjectId(id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('成功案例删除成功！',300,180,'提示');</script>");
            }
            // The grid is rebound whether or not the delete succeeded, so it always mirrors the
            // database.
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
            // Only data rows get hover handlers; header, footer and pager rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The previous background is kept in the client variable currentcolor for
                // onmouseout to restore.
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
            // The label shows a 1-based page number; for example, NewPageIndex 2 displays "3".
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            // Paging rebinds the full list, so an earlier search result is replaced.
            Bind();
        }
       #endregion
        #region 查询
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<ProjectInfo> lst=new List<ProjectInfo>();
            if (txtValue.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
                return;
            }  
            lst = objProject.QueryInfo("ProjectName", txtValue.Text.Trim());
            // An empty result leaves the current grid unchanged and only shows the alert.
            if (lst.Count > 0)
            {
                GridView1.DataSource = lst;
                GridView1.DataBind();
                lbTotl.Text = lst.Count.ToString();
                lbPage.Text = GridView1.PageCount.ToString();
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporinfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");

            }
        }
        #endregion
    }
}
