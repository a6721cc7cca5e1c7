/*
 * Admin list of applications in a paged GridView with row deletion. Page_Load creates the
 * data-access object on every request and binds only on first load. The delete and paging handlers
 * both rebind from the full list, so the total and page-count labels stay in step with the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
namespace Plastic.admin
{
    public partial class ApplicationManager : System.Web.UI.Page
    {
        ApplicationInfoBLL objApplication = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(4);</script>");
            objApplication = new ApplicationInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                Bind();
            }

        }
        /// <summary>
        /// 绑定申请表信息
        /// </summary>
        private void Bind()
        {
            GridView1.DataSource = objApplication.QueryInfo("All", null);
            GridView1.DataBind();
            // The total comes from a second full query. The page count is read only after
            // DataBind, because GridView works it out during binding.
            lbTotl.Text = objApplication.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

            // The clicked row's key is read from DataKeys before Bind replaces the grid's rows.
            int ApplicationId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objApplication.DeleteByApplicationId(ApplicationId) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('申请表信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinds whether or not the delete succeeded, so the grid always reflects the stored
            // data.
            Bind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Saves the row's previous background in the client variable currentcolor so that
                // mouseout can put it back.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // PageIndex is zero-based and the label is one-based, so index 2 shows 3.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }
    }
}
