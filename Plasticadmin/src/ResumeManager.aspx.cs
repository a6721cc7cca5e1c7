/*
 * Lists resumes in a paged GridView, deletes a resume by its row key, and searches by TrueName
 * using the text in txtNewTitle. Bind clears ViewState["search"], and a search that finds results
 * sets it. Page changes then either rerun the search or rebind all resumes, and the count and page
 * labels are refreshed on each bind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Sql;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class ResumeManager : System.Web.UI.Page
    {
        private ResumeInfoBLL objResume = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            objResume = new ResumeInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }
        private void Bind()
        {
            ViewState["search"] = null;
            GridView1.DataSource = objResume.QueryInfo("All", null);
            GridView1.DataBind();
            // The total comes from a second query for all resumes.
            lbTotl.Text = objResume.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys is indexed by the row's position on the current page, so this is the id of
            // the resume in the clicked row.
            int resumeId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objResume.DeleteByResumeId(resumeId)>0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delrSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('简历信息删除成功！',300,180,'提示');</script>");
            }
            // Always rebinds the full list, which also clears any search.
            Bind();
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // The label is one-based, while PageIndex is zero-based.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //查询后翻页时按原查询条件绑定
            if (ViewState["search"] != null)
            {
                // Reruns the name search using the current box text rather than a saved copy of
                // the earlier query.
                btnSeach_Click(sender, e);
            }
            else
            {
                Bind();
            }
        }
        protected void btnSeach_Click(object sender, EventArgs e)
        {
            // Only a truly empty box stops the search; a box holding only spaces passes and is
            // then searched with an empty trimmed name.
            if (txtNewTitle.Text=="")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的应聘者名称不能为空！',300,180,'提示');</script>");
            }
            else
            {
                List<ResumeInfo> list=objResume.QueryInfo("TrueName", txtNewTitle.Text.Trim());
                // Zero matches leave the grid and the search flag as they were.
                if (list.Count>0)
                {
                    GridView1.DataSource = list;
                    GridView1.DataBind();
                    lbTotl.Text = list.Count.ToString();
                    lbPage.Text = GridView1.PageCount.ToString();
                    ViewState["search"] = true;
                }
                else
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "resumeinfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                }
            }
        }
    }
}
