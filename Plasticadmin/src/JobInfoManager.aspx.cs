/*
 * Lists job postings in a paged grid with per-row delete and fills the total-count and page-count
 * labels each time Bind runs. The delete and page-change handlers first change state and then call
 * Bind, so the grid and labels show fresh data.
 */
using System;
using System.Data;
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
        BLL.JobInfoBLL objJob = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册客户端脚本块（刷新左下角导航样式）
            this.Page.ClientScript.RegisterStartupScript(this.GetType(),"1","<script>CreateInfo(5);</script>");
            //初始化业务主逻辑
            objJob = new BLL.JobInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                this.Bind();
            }
        }

        //绑定页面控件
        private void Bind()
        {
            // The data is queried twice, once for the grid and once for the count, so lbTotl holds
            // the full record total, not the rows on one page. PageCount is read after DataBind,
            // once the grid has computed it.
            GridView1.DataSource = objJob.QueryInfo("All",null );
            GridView1.DataBind();
            lbTotl.Text = objJob.QueryInfo("All",null ).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        //删除信息
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            //获取该行招聘信息的编号

            int jobId=System.Convert.ToInt32(this.GridView1.DataKeys[e.RowIndex].Value);
            if (objJob.DeleteByJobId(jobId) > 0)
            {
                #region 弹出删除成功窗口
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delrSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘信息删除成功！',300,180,'提示');</script>");
                #endregion
            }
            // The grid is rebound whether or not the delete removed a row.
            this.Bind();
        }

        //行数据变化，特效显示
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Only data rows get the hover effect. The script variable currentcolor stores the
                // row's colour so that onmouseout can restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // PageIndex is zero-based, so the label shows NewPageIndex + 1; the first page, index
            // 0, displays 1.
            this.lbCurrent.Text = (e.NewPageIndex + 1) + "";
            this.Bind();
        }
    }
}
