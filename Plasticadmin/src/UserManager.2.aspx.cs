/*
 * Lists users in a paged GridView with delete, a hover highlight and a search by user name. Bind
 * loads every user for the grid and the total, while btnSeach_Click binds the query result
 * instead. Paging and delete go through Bind and so return to the full list.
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
    public class UserManager : System.Web.UI.Page
    {
        protected TextBox txtUserName;
        protected Button btnSeach;
        protected GridView GridView1;
        protected Label lbTotl;
        protected Label lbCurrent;
        protected Label lbPage;

        private UserInfoBLL objUser = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(9);</script>");
            objUser = new UserInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        private void Bind()
        {
            GridView1.DataSource = objUser.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objUser.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            // The success alert appears only when the BLL reports an affected row; the grid is
            // rebound either way.
            if (objUser.DeleteById(id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('用户信息删除成功！',300,180,'提示');</script>");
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
            // Only a completely empty box is rejected; text made of spaces is trimmed to empty and
            // searched.
            if (txtUserName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的用户名不能为空！',300,180,'提示');</script>");
                return;
            }
            List<UserInfo> objList = objUser.QueryInfo("UserName", txtUserName.Text.Trim());
            // A non-null empty list still binds an empty grid with a total of 0; the not-found
            // alert appears only when QueryInfo returns null.
            if (objList != null)
            {
                GridView1.DataSource = objList;
                GridView1.DataBind();
                // The total comes from a second, identical query rather than from objList.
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
