/*
 * Lists the news items of one type, chosen by the typeId query string, in a paged GridView with
 * delete, title search and hover highlighting. Bind reloads the grid and the total and page-count
 * labels. It is called again after a delete or page change because the grid keeps no data source
 * between postbacks. The type is copied into ViewState, Session["newTypeId"] and the public typeId
 * field.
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
    public partial class NewManger : System.Web.UI.Page
    {
        private NewInfoBLL objNew = null;
        /// <summary>
        /// Public so the markup can read it. It starts empty on each request and is set only by
        /// Bind or a search.
        /// </summary>
        public string typeId = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(1);</script>");
            objNew = new NewInfoBLL(Server.MapPath("../database/Admin.mdb"));
            // Binds only on the first GET; the postback handlers call Bind themselves.
            if (!this.Page.IsPostBack)
            {
                this.Bind();
                txtNewTitle.Text = "";
                ViewState["newType"] = "";
            }
        }

        //私有方法，页面加载时绑定数据
        private void Bind()
        {
            // Without typeId nothing is bound, and the labels keep their markup values.
            if (Request.QueryString["typeId"] != null)
            {
                ViewState["newType"] = Request.QueryString["typeId"].ToString().Trim();
                typeId = ViewState["newType"].ToString();
                Session["newTypeId"] = ViewState["newType"].ToString();
                // Only "1" and "2" set a data source. Any other value binds the grid with no
                // source on a fresh request, which leaves it empty.
                if (typeId == "1")
                {
                    GridView1.DataSource = objNew.QueryInfo("NewTypeId", "1");
                    // lbTotl shows the full match count, while the grid shows only one page of it.
                    lbTotl.Text = objNew.QueryInfo("NewTypeId", "1").Count.ToString();
                }
                else if (typeId == "2")
                {
                    GridView1.DataSource = objNew.QueryInfo("NewTypeId", "2");
                    lbTotl.Text = objNew.QueryInfo("NewTypeId", "2").Count.ToString();
                }
                GridView1.DataBind();
                // PageCount is valid only after DataBind, hence this order. For example, 23 rows
                // with a PageSize of 10 give 3.
                lbPage.Text = GridView1.PageCount.ToString();
            }
        }

        //删除新闻Id对应的具体信息
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Takes the record key of the clicked row on the current page; it relies on
            // DataKeyNames being set in the markup.
            int id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objNew.DeleteByNewId(id) > 0)
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('新闻信息删除成功！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", script);
            }
            // Rebinds even when the delete fails, so the grid always reflects the database.
            this.Bind();
        }

        //鼠标经过，底色随之改变
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Saves the row's current colour in a page-global JS variable so onmouseout can
                // restore it.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex must be set before Bind so DataBind renders the new page. lbCurrent is
            // one-based, so NewPageIndex 0 shows 1.
            GridView1.PageIndex = e.NewPageIndex;
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            this.Bind();
        }

        protected void btnSeach_Click(object sender, EventArgs e)
        {
            string type;
            List<NewInfo> listNew = new List<NewInfo>();
            if (txtNewTitle.Text == "")
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询新闻的标题不能为空！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", script);
            }
            else
            {
                // A search needs typeId in the URL; without it nothing happens and no alert is
                // shown.
                if (Request.QueryString["typeId"] != null)
                {
                    type = Request.QueryString["typeId"].ToString().Trim();
                    typeId = type;
                    listNew = objNew.QueryInfoByType(type, txtNewTitle.Text.Trim());
                    // Only a null result counts as not found; an empty list still binds and shows
                    // a total of 0.
                    if (listNew != null)
                    {
                        GridView1.DataSource = listNew;
                        GridView1.DataBind();
                        lbTotl.Text = objNew.QueryInfoByType(typeId, txtNewTitle.Text.Trim()).Count.ToString();
                        lbPage.Text = GridView1.PageCount.ToString();
                    }
                    else
                    {
                        string script = "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('查询的信息不存在！',300,180,'提示');</script>";
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "info", script);
                    }
                }
            }
        }
    }
}
