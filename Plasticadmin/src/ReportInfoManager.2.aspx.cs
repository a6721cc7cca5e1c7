/*
 * Lists quality-report records in GridView1 with a total count, page count, paging, row deletion
 * and a name search. Page_Load recreates the ReporInfoBLL on every request so the handlers can use
 * it, and binds the full list only on first load. Deletion and paging rebind the full list, while
 * the search binds the filtered list directly to the grid. The row-bound handler adds a hover
 * highlight to each data row.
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
    public partial class ReportInfoManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs the client CreateInfo call after every render, postbacks included.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            // Recreated per request because page fields are lost between requests.
            objRepor = new ReporInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        /// <summary>
        /// 定义首页的界面绑定方法
        /// </summary>
        private BLL.ReporInfoBLL objRepor = null;
        private void Bind()
        {
            // QueryInfo("All", null) runs twice, once for the grid and once for the count.
            GridView1.DataSource = objRepor.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objRepor.QueryInfo("All", null).Count.ToString();
            // Read after DataBind, when the grid knows how many pages the data fills.
            lbPage.Text = this.GridView1.PageCount.ToString();
        }
        /// <summary>
        /// 控件GridView删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys maps the row index to the key configured in the grid's DataKeyNames.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objRepor.DeleteByReportId(id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinds whether or not the delete succeeded, and a failed delete shows no message.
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
                // currentcolor is a page-level JavaScript variable holding the row's colour so
                // onmouseout can restore it.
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
            // PageIndex must be set before Bind for the new page to show; after a search this
            // rebinds the full list, not the search results.
            this.GridView1.PageIndex = e.NewPageIndex;
            // The label is one-based: NewPageIndex 0 shows 1.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }

        /// <summary>
        /// 查询按钮响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<ReporInfo> list = new List<ReporInfo>();
            // The empty test uses the raw text, while the query below uses the trimmed text.
            if (txtValue.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                list = objRepor.QueryInfo("ReportName", this.txtValue.Text.Trim());
                if (list.Count > 0)
                {
                    this.GridView1.DataSource = list;
                    this.GridView1.DataBind();
                    lbTotl.Text = list.Count.ToString();
                    lbPage.Text = this.GridView1.PageCount.ToString();
                }
                else
                {
                    // With no match the grid keeps whatever it was showing.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "reporinfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }
            }
        }

    }
}
