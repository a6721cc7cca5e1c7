/*
 * Lists every application in a paged GridView with row delete and a hover highlight. Bind fetches
 * the full list for the grid, queries it again for the total, then reads the page count that the
 * grid computed during DataBind. The delete and paging handlers both end by calling Bind, so the
 * grid reflects the change.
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
namespace Plastic.admin
{
    public class ApplicationManager : System.Web.UI.Page
    {
        protected GridView GridView1;
        protected Label lbTotl;
        protected Label lbCurrent;
        protected Label lbPage;

        private ApplicationInfoBLL objApplication = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(4);</script>");
            objApplication = new ApplicationInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        private void Bind()
        {
            GridView1.DataSource = objApplication.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objApplication.QueryInfo("All", null).Count.ToString();
            // PageCount is only meaningful after the DataBind above.
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys holds the key field configured on the grid for each row of the current
            // page, so RowIndex maps to that row's application id.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objApplication.DeleteByApplicationId(id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('申请表信息删除成功！',300,180,'提示');</script>");
            }
            Bind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The row's previous background colour is kept in a page-global script variable so
                // that mouseout can restore it; each newly hovered row overwrites that variable.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex must be set before Bind so that DataBind renders the requested page;
            // lbCurrent shows the page number one-based.
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }
    }
}
