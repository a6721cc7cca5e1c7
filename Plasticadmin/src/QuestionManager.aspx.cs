/*
 * Lists all common questions in a paged grid with name search and row deletion. Bind loads the
 * full list and clears a ViewState search flag; btnSeach_Click loads the matches for the text box
 * value and sets the flag. The paging handler reads the flag to rebuild whichever list was showing
 * before moving to the new page. After each bind the total and page-count labels are refreshed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Models;
using System.Collections.Generic;

namespace Plastic.admin
{
    public partial class QuestionManager : System.Web.UI.Page
    {
        private QuestionInfoBLL objQuestion = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(6);</script>");

            // Created on every request because the delete, paging and search handlers all run on
            // postbacks.
            objQuestion = new QuestionInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            // Clearing the flag marks the grid as showing the full list, so later paging calls
            // Bind instead of the search.
            ViewState["search"] = null;
            // "All" with a null value asks QueryInfo for every record; the same query runs again
            // below for the count.
            GridView1.DataSource = objQuestion.QueryInfo("All",null);
            GridView1.DataBind();
            lbTotl.Text = objQuestion.QueryInfo("All",null).Count.ToString();
            // PageCount is read after DataBind, since the grid knows it only once rows are bound.
            lbPage.Text = GridView1.PageCount.ToString();            
 
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys is indexed by the row's position on the current page, so it gives the key
            // of the row clicked there.
            int questionId = System.Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objQuestion.DeleteByQuestionId(questionId)>0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('常见问题信息删除成功！',300,180,'提示');</script>");
            }

            // Rebinding shows the full list afterwards, even if search results were showing.
            Bind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The row's original colour is kept in a page-level script variable so onmouseout
                // can restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The index is set before rebinding so the grid renders the requested page.
            this.GridView1.PageIndex = e.NewPageIndex;
            // Page numbers are shown counting from 1.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //查询后翻页时按原查询条件绑定
            if (ViewState["search"] != null)
            {
                // The search reruns with the text box value kept by the postback, so the new page
                // index applies to the same results.
                btnSeach_Click(sender, e);
            }
            else
            {
                Bind();
            }
        }

        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<QuestionInfo> list = new List<QuestionInfo>();
            // Spaces alone pass this check and search for an empty name.
            if (txtValue.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                list = objQuestion.QueryInfo("QuestionName", txtValue.Text.Trim());
                // An empty result leaves the grid showing its previous rows and leaves the flag
                // unchanged.
                if (list.Count > 0)
                {
                    GridView1.DataSource = list;
                    GridView1.DataBind();
                    lbTotl.Text = list.Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                    // Setting the flag makes later page changes repeat this search.
                    ViewState["search"] = true;
                }
                else
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporinfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }
            }
        }
    }
}
