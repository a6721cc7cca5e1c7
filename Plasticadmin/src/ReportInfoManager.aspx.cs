/*
 * Lists quality-inspection report records in a paged GridView, with row delete and a search by
 * report name. Bind loads every record and clears the ViewState search flag. A search with matches
 * binds only those records and sets the flag, so paging reruns the search instead of falling back
 * to the full list. After each bind, the total and page count are written to labels.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Models;
using BLL;
using System.Collections.Generic;

namespace Plastic.admin
{
    public partial class ReportInfoManager : System.Web.UI.Page
    {
        #region 声明对象
        /// <summary>
        /// Built in every Page_Load, before any event handler uses it.
        /// </summary>
        ReporInfoBLL objRepor = null;
        #endregion
        #region 页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");//设置菜单状态
            objRepor = new ReporInfoBLL(Server.MapPath("../database/#%#.asa"));//实例化BLL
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
            // Clearing the flag makes later paging return to the full list.
            ViewState["search"] = null;
            GridView1.DataSource = objRepor.QueryInfo("All", null);
            GridView1.DataBind();
            // Runs the query a second time just to get the count.
            lbTotl.Text = (objRepor.QueryInfo("All", null).Count).ToString();
            // Read after DataBind, because PageCount depends on the bound data and the page size.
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
            // DataKeys holds the keys of the rows on the current page, indexed by RowIndex.
            int reportId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            #region 删除资料库
            if (objRepor.DeleteByReportId(reportId) > 0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinds even when nothing was deleted; this also clears an active search.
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
            // PageIndex must be set before rebinding so the grid renders the new page; lbCurrent
            // shows it 1-based, e.g. index 2 shows "3".
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = ((e.NewPageIndex) + 1).ToString() + "";
            //查询后翻页时按原查询条件绑定
            if (ViewState["search"] != null)
            {
                // Reruns the search with the current text in txtValue; if the box is now empty,
                // only the alert appears and the grid is not rebound.
                btnSeach_Click(sender, e);
            }
            else
            {
                Bind();
            }
        }
        #endregion

        /// <summary>
        /// 查询功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<ReporInfo> lstReport = new List<ReporInfo>();
            // Checks the untrimmed text; the query below uses the trimmed value.
            if (txtValue.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                lstReport = objRepor.QueryInfo("ReportName", txtValue.Text.Trim());
                // With no match, the grid keeps its previous data and the search flag is left as
                // it was.
                if (lstReport.Count > 0)
                {
                    GridView1.DataSource = lstReport;
                    GridView1.DataBind();
                    lbTotl.Text = lstReport.Count.ToString();
                    lbPage.Text = (GridView1.PageCount).ToString();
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
