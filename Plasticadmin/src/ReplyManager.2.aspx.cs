/*
 * Admin list of all replies with paging and delete. Deleting a reply first reads that reply to
 * find its message, deletes the message, and then deletes the reply. Bind refreshes the grid, the
 * total count and the page count after each change.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;

namespace Plastic.admin
{
    public partial class ReplyManager : System.Web.UI.Page
    {
        public BLL.MessageInfoBLL objMessage = null;
        private BLL.ReplyInfoBLL objReply = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");
            objMessage = new BLL.MessageInfoBLL(Server.MapPath("../database/Admin.mdb"));
            objReply = new BLL.ReplyInfoBLL(Server.MapPath("../database/Admin.mdb"));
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
            GridView1.DataSource = objReply.QueryInfo("All",null);
            GridView1.DataBind();
            // A second query, used only for the total count.
            lbTotl.Text = this.objReply.QueryInfo("All", null).Count.ToString();
            lbPage.Text = GridView1.PageCount.ToString();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            int replyId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
            // The lookup value has a trailing space (replyId + " "), and the first row's
            // MessageInfo is taken, so at least one row must come back.
            MessageInfo mes = objReply.QueryInfo("ReplyId", replyId + " ")[0].MessageInfo;
            // The reply is deleted only if the message delete returned more than 0; the alert
            // needs both.
            if (this.objMessage.DeleteByMessageId(mes.MessageId)>0)
            {
                if (objReply.DeleteByReplyId(replyId) > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('回复信息删除成功！',300,180,'提示');</script>");
                }
            }
            // Rebinds in every case so the list reflects the database.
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
            // The label is 1-based: NewPageIndex 0 shows "1".
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }
    }
}
