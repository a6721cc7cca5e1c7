/*
 * Admin list of messages whose IsPass value is "0", with single-row delete, checkbox batch delete
 * and paging. Every delete path removes the message by id through MessageInfoBLL and then removes
 * replies with the same message id through ReplyInfoBLL. Bind then reloads the grid and the count
 * labels. Both BLL objects are rebuilt on each request, so every handler can use them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;

namespace Plastic.admin
{
    public partial class MessageManager : System.Web.UI.Page
    {
        public BLL.MessageInfoBLL objMessage = null;
        private BLL.ReplyInfoBLL objReply = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置菜单状态
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");
            objMessage = new BLL.MessageInfoBLL(Server.MapPath("../database/Admin.mdb"));
            objReply = new BLL.ReplyInfoBLL(Server.MapPath("../database/Admin.mdb"));

            if (!Page.IsPostBack)
            {
                Bind();
            }
        }

        /// <summary>
        /// Queries IsPass "0" twice: once for the grid and once for the total label.
        /// </summary>
        private void Bind()
        {
            //查询未审核留言信息
            GridView1.DataSource= this.objMessage.QueryInfo("IsPass","0");
            GridView1.DataBind();
            lbTotl.Text = this.objMessage.QueryInfo("IsPass", "0").Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// 删除留言信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The message id comes from DataKeys at the clicked row's index on the current page.
            int messageId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            if (objMessage.DeleteByMessageId(messageId)>0)
            {
                // The alert appears only when both delete calls return more than 0.
                if (objReply.DeleteByMessageId(messageId)>0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delmessageSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('留言信息删除成功！',300,180,'提示');</script>");
                }
            }
            // Rebinds even when nothing was deleted, so the grid matches the database.
            Bind();
        }

        /// <summary>
        /// 当鼠标指向那一行时改变背景颜色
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

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // The label is 1-based: NewPageIndex 2 shows "3".
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        protected void Delete()
        {
            // GridView.Rows holds only the rows of the page on screen, so ticked boxes on other
            // pages are not seen. DataKeys[i] lines up with Rows[i].
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                // Every data row is expected to hold a checkbox with the id "chkEach"; the cast is
                // unconditional.
                CheckBox ck = (CheckBox)GridView1.Rows[i].FindControl("chkEach");
                if (ck.Checked)
                {
                    int messageId = Convert.ToInt32(GridView1.DataKeys[i].Value.ToString());
                    // The return values are ignored here, so batch delete shows no message.
                    objMessage.DeleteByMessageId(messageId);
                    objReply.DeleteByMessageId(messageId);
                }
            }
            // A single Bind after the loop keeps row indexes stable while rows are read.
            Bind();
        }

        /// <summary>
        /// 批量删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbnDel_Click(object sender, EventArgs e)
        {
            Delete();
        }
    }
}
