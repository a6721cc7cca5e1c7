/*
 * Admin list of users in a paged GridView, with row deletion and search by user name. Page_Load
 * creates the data-access object on every request and binds on first load. No search flag is kept,
 * so paging after a search calls Bind and shows the full list again.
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
    public partial class UserManager : System.Web.UI.Page
    {
        UserInfoBLL objUser = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(9);</script>");
            objUser = new UserInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        /// <summary>
        /// 绑定用户信息
        /// </summary>
        private void Bind()
        {
            GridView1.DataSource = objUser.QueryInfo("All", null);
            GridView1.DataBind();
            // The total comes from a second full query. The page count is read after DataBind has
            // worked it out.
            lbTotl.Text = objUser.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The clicked row's key is read from DataKeys before Bind replaces the rows.
            int UserId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objUser.DeleteById(UserId) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('用户信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinds whether or not the delete succeeded.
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
            // PageIndex is zero-based and the label is one-based.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            // Rebinds the full list, so the page in view is taken from all users even after a
            // search.
            Bind();
        }
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            // An empty user name only shows an alert, and the grid is left unchanged.
            if (txtUserName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的用户名不能为空！',300,180,'提示');</script>");
            }
            else
            {
                List<UserInfo> listUsers = objUser.QueryInfo("UserName", txtUserName.Text.Trim());
                // Only a null result counts as not found. An empty list passes, binds an empty
                // grid and shows a total of 0.
                if (listUsers != null)
                {
                    GridView1.DataSource = listUsers;
                    GridView1.DataBind();
                    // The total comes from running the same query a second time.
                    lbTotl.Text = objUser.QueryInfo("UserName", txtUserName.Text.Trim()).Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }
            }
        }
    }
}
