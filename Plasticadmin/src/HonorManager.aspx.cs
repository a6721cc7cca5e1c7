/*
 * Lists honor articles in a paged grid with row delete and title search. ViewState["search"]
 * records whether the grid currently shows search results. Bind clears the flag, a successful
 * search sets it, and paging reads it to decide whether to rebind the full list or rerun the
 * search. Every change rebinds the grid and refreshes the total and page-count labels.
 */
using System;
using System.Collections.Generic;

using System.Web;

using SolleTra;

namespace Plastic.admin
{
    public class HonorManager : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtValue;
        protected System.Web.UI.WebControls.Button btnSeach;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label lbTotl;
        protected System.Web.UI.WebControls.Label lbCurrent;
        protected System.Web.UI.WebControls.Label lbPage;

        BLL.HonorInfoBLL objHonorInfo = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            objHonorInfo = new BLL.HonorInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            // Resetting the flag makes later paging show the full list rather than search results.
            ViewState["search"] = null;
            GridView1.DataSource = objHonorInfo.QueryInfo("All",null);
            GridView1.DataBind();
            // The total comes from a second call to the same query, not from the bound list.
            lbTotl.Text = objHonorInfo.QueryInfo("All", null).Count.ToString();
            // PageCount is read after DataBind, so it reflects the rows just bound and the grid's
            // page size.
            lbPage.Text = GridView1.PageCount.ToString();
        }

        protected void GridView1_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
            // DataKeys is indexed by the row's position on the current page, which matches
            // e.RowIndex.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);

            if (objHonorInfo.DeleteByHonorId(id) > 0) 
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉文章删除成功！',300,180,'提示');</script>");
            }
            // After a delete the full list is rebound and the search flag is cleared, even if a
            // search was active.
            Bind();
        }
        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                // The row's previous background is saved in a script variable so onmouseout can
                // restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // PageIndex must be set before rebinding so DataBind renders the new page.
            GridView1.PageIndex = e.NewPageIndex;
            // The label is one-based, while NewPageIndex is zero-based.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //查询后翻页时按原查询条件绑定
            if (ViewState["search"] != null)
            {
                // The search reruns with whatever text is in txtValue at this postback, not
                // necessarily the text that set the flag.
                btnSeach_Click(sender, e);
            }
            else
            {
                Bind();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            List<Models.HonorInfo> hInfo = new List<Models.HonorInfo>();

            // Only an exactly empty box is rejected, and the grid keeps its current data.
            if (txtValue.Text == "") 
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
                return;
            }

            //查询
            hInfo = objHonorInfo.QueryInfo("HonorTitle", txtValue.Text.Trim());

            // With no matches the grid, the labels and the search flag stay as they were, and only
            // an alert is shown.
            if (hInfo.Count > 0)
            {
                GridView1.DataSource = hInfo;
                GridView1.DataBind();

                lbTotl.Text = hInfo.Count.ToString();
                
                lbPage.Text = GridView1.PageCount.ToString();
                ViewState["search"] = true;
            }
            else 
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporinfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");

            }
        
        }
        
    }
}
