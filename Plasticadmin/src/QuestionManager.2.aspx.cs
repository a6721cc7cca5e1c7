/*
 * Lists all common questions in a paged GridView with delete, name search and hover highlighting.
 * Page_Load recreates objQuestion on each request. Bind reloads the complete list with the "All"
 * query and refreshes the total and page-count labels. The delete and paging handlers call Bind
 * again because the grid is rebound from the database, not from saved state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class QuestionManager : System.Web.UI.Page
    {
        private QuestionInfoBLL objQuestion = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(6);</script>");
            objQuestion = new QuestionInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }

        //私有方法，页面加载时绑定数据
        private void Bind()
        {
            // Passing the field name "All" with a null value asks QueryInfo for every row; the
            // next line queries again to get the count.
            GridView1.DataSource = objQuestion.QueryInfo("All",null);
            GridView1.DataBind();
            lbTotl.Text = objQuestion.QueryInfo("All", null).Count.ToString();
            // Read after DataBind, when PageCount reflects the bound rows.
            lbPage.Text = GridView1.PageCount.ToString();
        }

        //删除常见问题Id对应的具体信息
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Gets the key of the clicked row on the current page from DataKeys.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objQuestion.DeleteByQuestionId(id) > 0)
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('常见问题信息删除成功！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", script);
            }
            // Rebinds whether or not a row was deleted.
            this.Bind();
        }

        //鼠标经过，底色随之改变
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Stores the prior colour in a page-global JS variable that onmouseout reads back.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex is set before Bind so the rebind renders the new page. The label is
            // one-based, so index 2 shows 3.
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            this.Bind();
        }

        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<QuestionInfo> listQuestion = new List<QuestionInfo>();
            // The test runs on the untrimmed text, so a space-only value passes and the search
            // runs with an empty string.
            if (txtValue.Text == "")
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", script);
            }
            else
            {
                listQuestion = objQuestion.QueryInfo("QuestionName", txtValue.Text.Trim());
                // Count is read without a null check. An empty result leaves the previous grid
                // contents in place and only shows an alert.
                if (listQuestion.Count > 0)
                {
                    GridView1.DataSource = listQuestion;
                    GridView1.DataBind();
                    // Unlike Bind, this takes the count from the list already fetched.
                    lbTotl.Text = listQuestion.Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                }
                else
                {
                    string script = "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>";
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporinfo", script);
                }
            }
        }
    }
}
