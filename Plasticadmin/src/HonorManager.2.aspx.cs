/*
 * Admin list of honor articles in a paged GridView, with a delete per row and a title search. Bind
 * loads the full list on the first request, after each delete and on each page change, and updates
 * the total and page-count labels. A search shows only its matches, but nothing keeps that filter,
 * so paging or deleting afterwards returns to the full list.
 */
using Common;
using Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Plastic.admin
{
    public partial class HonorManager : System.Web.UI.Page
    {
        BLL.HonorInfoBLL objHonorInfo = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            // Created on every request because the delete, paging and search handlers all use it.
            objHonorInfo = new BLL.HonorInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void Bind()
        {
            GridView1.DataSource = objHonorInfo.QueryInfo("All",null);
            GridView1.DataBind();
            // Runs the same query a second time just to count the rows.
            lbTotl.Text = objHonorInfo.QueryInfo("All", null).Count.ToString();
            // PageCount is read after DataBind, since it comes from the bound rows and the page
            // size.
            lbPage.Text = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The key comes from DataKeys at the clicked row's index on the current page.
            int replyId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objHonorInfo.DeleteByHonorId(replyId) > 0)
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉文章删除成功！',300,180,'提示');</script>");
            }
            // Rebinds whether or not the delete succeeded.
            Bind();
        }

        /// <summary>
        /// 鼠标指向那一行然后改变颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Saves the row's current background in the script variable currentcolor and
                // restores it on mouseout.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex must be set before Bind so the grid shows the new page. The label is
            // 1-based: NewPageIndex 0 shows "1".
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }

        protected void btnSeach_Click(object sender, EventArgs e)
        {
            //查询
            List<HonorInfo> list=new List<HonorInfo>();
            // An exact empty test: a value of spaces passes here and is trimmed to "" for the
            // query.
            if (txtValue.Text=="")
            {
                 Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的值不能为空！',300,180,'提示');</script>");
            }
            else
            {
                // Which titles match is decided inside QueryInfo for the "HonorTitle" key.
                list = objHonorInfo.QueryInfo("HonorTitle", txtValue.Text.Trim());
                if (list.Count>0)
                {
                    GridView1.DataSource=list;
                    GridView1.DataBind();
                    lbTotl.Text = list.Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                }
                else
                {
                    // With no match, the grid and labels keep whatever they showed before.
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporinfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }
            }
        }
    }
}
