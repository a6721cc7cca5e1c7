/*
 * Lists news items of the type named by the typeId query value in a paged grid, with title search
 * and row deletion. Bind loads every item of that type and clears a ViewState search flag, while
 * btnSeach_Click loads the filtered items and sets the flag. The paging handler reads the flag to
 * rebuild whichever list was shown, since the grid is not rebound by itself. After each bind the
 * total and page-count labels are refreshed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using BLL;
using Models;

using System.Data;
using System.Collections.Generic;

namespace Plastic.admin
{
    public partial class NewManger : System.Web.UI.Page
    {
        private NewInfoBLL objNew = null;
        /// <summary>
        /// Public so the markup can read it; it is set only by Bind or a search, so it stays empty
        /// for any request where neither runs.
        /// </summary>
        public string typeId = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(1);</script>");

            objNew = new NewInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                Bind();
                txtNewTitle.Text = "";
                ViewState["newType"] = "";
            }
        }

        private void Bind()
        {
            // Clearing the flag marks the grid as showing the full list, so later paging calls
            // Bind rather than repeating a search.
            ViewState["search"] = null;
            if (Request.QueryString["typeId"] != null)
            {
                ViewState["newType"] = Request.QueryString["typeId"].ToString().Trim();
                this.typeId = ViewState["newType"].ToString();
                this.Session["newTypeId"] = ViewState["newType"].ToString();

                // Only types "1" and "2" assign a data source; for any other value DataBind runs
                // with no source set and lbTotl keeps its old text.
                if (this.typeId == "1")
                {
                    GridView1.DataSource = objNew.QueryInfo("NewTypeId", "1");

                    // The count comes from a second, identical query rather than from the list
                    // bound above.
                    lbTotl.Text = (objNew.QueryInfo("NewTypeId", "1")).Count.ToString();
                }
                else if (this.typeId == "2")
                {
                    GridView1.DataSource = objNew.QueryInfo("NewTypeId", "2");

                    lbTotl.Text = (objNew.QueryInfo("NewTypeId", "2")).Count.ToString();
                }
                GridView1.DataBind();
                // PageCount is read after DataBind because the grid knows it only once its rows
                // are bound.
                lbPage.Text = GridView1.PageCount.ToString();
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // DataKeys is indexed by the row's position on the current page, giving the key of the
            // row that was clicked there.
            int newId = System.Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objNew.DeleteByNewId(newId)>0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('新闻信息删除成功！',300,180,'提示');</script>");
            }
            // Rebinding refreshes the grid and totals, and it returns to the full list even if
            // search results were showing.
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
            // The new index must be set before rebinding, or the grid would show the old page.
            this.GridView1.PageIndex = e.NewPageIndex;
            // Labels count pages from 1, so index 0 is shown as 1.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            //查询后翻页时按原查询条件绑定
            if (ViewState["search"] != null)
            {
                // The search reruns with the text box value kept across the postback; the paging
                // args can be passed because the handler accepts any EventArgs.
                btnSeach_Click(sender, e);
            }
            else
            {
                Bind();
            }
        }

        protected void btnSeach_Click(object sender, EventArgs e)
        {
            string typeId;
            List<NewInfo> newList;
            // An empty title is rejected, but spaces alone pass and are trimmed into an empty
            // search term.
            if (txtNewTitle.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询新闻的标题不能为空！',300,180,'提示');</script>");
            }
            else
            {
                // Without a typeId in the query string the search does nothing and shows no
                // message.
                if (Request.QueryString["typeId"] != null)
                {
                    typeId = Request.QueryString["typeId"].ToString().Trim();
                    this.typeId = typeId;
                    newList = objNew.QueryInfoByType(typeId, txtNewTitle.Text.Trim());
                    // Only a null result counts as not found; an empty list is bound and shows
                    // zero items.
                    if (newList != null)
                    {
                        GridView1.DataSource = newList;
                        GridView1.DataBind();
                        lbTotl.Text = (objNew.QueryInfoByType(this.typeId, txtNewTitle.Text.Trim())).Count.ToString();
                        lbPage.Text = GridView1.PageCount.ToString();
                        // Setting the flag makes later page changes repeat this search instead of
                        // calling Bind.
                        ViewState["search"] = true;
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "info", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>");
                    }
                }
            }
        }
    }
}
