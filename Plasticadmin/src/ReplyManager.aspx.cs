/*
 * Lists all replies in a paged grid. Deleting a reply first deletes the message it answers, which
 * is found through the reply's MessageInfo, and then deletes the reply itself. The grid and its
 * count labels are rebound after every delete and page change.
 */
using System;

using System.Web;

using SolleTra;
using Models;

namespace Plastic.admin
{
    public class ReplyManager : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label lbTotl;
        protected System.Web.UI.WebControls.Label lbCurrent;
        protected System.Web.UI.WebControls.Label lbPage;

      public BLL.MessageInfoBLL objMessage = null;
        BLL.ReplyInfoBLL objReply = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");
            objMessage = new BLL.MessageInfoBLL(Server.MapPath("../database/#%#.asa"));

            objReply = new BLL.ReplyInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }
        private void Bind()
        {
            GridView1.DataSource = objReply.QueryInfo("All", null);

            GridView1.DataBind();

            lbTotl.Text = objReply.QueryInfo("All", null).Count.ToString();

            lbPage.Text = GridView1.PageCount.ToString();
        }
        protected void GridView1_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
           // DataKeys is indexed by the row's position on the current page.
           int replyId = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);

           //获取关联的留言表ID
           Models.MessageInfo mInfo = objReply.QueryInfo("ReplyId", replyId + " ")[0].MessageInfo;

           //删除关联留言的表记录
           if (objMessage.DeleteByMessageId(mInfo.MessageId) > 0)
           {
               // The reply is deleted only when deleting its message affected a row. If the
               // message is already gone, the reply stays and no alert appears.
               if (objReply.DeleteByReplyId(replyId) > 0)
               {
                   this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "delwSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('回复信息删除成功！',300,180,'提示');</script>");
               }
           }

            // The rebind runs whatever the delete outcome was.
            Bind();

        }
        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#d5f4fe'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
            }
        }
        protected void GridView1_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // The page label is one-based.
            lbCurrent.Text = (e.NewPageIndex + 1) + "";
            Bind();
        }
    }
}
