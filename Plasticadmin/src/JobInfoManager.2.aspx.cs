/*
 * Lists all job records in a paged GridView with totals, and deletes a row by its data key. Every
 * change, whether a delete or a page change, calls Bind again. Bind re-queries all records,
 * rebinds the grid and refreshes the record and page counts.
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
namespace Plastic.admin
{
    public partial class JobInfoManager : System.Web.UI.Page
    {
        JobInfoBLL objJob = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            objJob = new JobInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            GridView1.DataSource = objJob.QueryInfo("All", null);
            GridView1.DataBind();
            lbTotl.Text = objJob.QueryInfo("All", null).Count.ToString();
            // PageCount is read after DataBind, when the grid has computed it from the bound rows.
            lbPage.Text = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys holds the key of each row on the current page, and RowIndex counts from the
            // top of that page.
            int Id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objJob.DeleteByJobId(Id) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delrSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinds even when the delete affected nothing, so the grid always reflects the
            // database.
            Bind();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Saves the row's current background in a page-wide script variable and highlights
                // the row; onmouseout restores the saved color.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // NewPageIndex is zero-based, so moving to index 2 shows 3.
            lbCurrent.Text = e.NewPageIndex + 1 + "";
            Bind();
        }
    }
}
