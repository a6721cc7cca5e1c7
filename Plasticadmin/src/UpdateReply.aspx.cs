/*
 * Edits the text of one reply chosen by the ReplyId query value. The first load fills the box when
 * the id exists, and submit saves the text with a fresh timestamp and shows a success alert. The
 * reset button reloads the page without the id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class UpdateReply : System.Web.UI.Page
    {
        private ReplyInfoBLL objReply = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");

            objReply = new ReplyInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // Checking Count first lets Bind index [0] without going out of range.
                if (Request.QueryString["ReplyId"] != null && objReply.QueryInfo("ReplyId", Request.QueryString["ReplyId"].ToString().Trim()).Count > 0)
                {
                    Bind();
                }
            }
        }

        private void Bind()
        {
            this.txtReply.Text = (objReply.QueryInfo("ReplyId", Request.QueryString["ReplyId"].ToString().Trim())[0]).ReplayInfo; 
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            ReplyInfo reply = new ReplyInfo();
            // The text is saved untrimmed and may be empty, since this handler has no empty check.
            reply.ReplayInfo = txtReply.Text;
            // Built from the server's short date and short time patterns joined by a space, so its
            // format follows the server culture.
            reply.ReplayDate = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            // A missing ReplyId converts to 0, and a non-numeric one throws FormatException.
            reply.ReplyId = System.Convert.ToInt32(Request.QueryString["ReplyId"]);

            if (objReply.UpdateByReplyId(reply) > 0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "replyupdateSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('回复信息修改成功！',300,180,'提示');</script>");
            }
        }

        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Without ReplyId the reloaded page finds no id, leaves the box empty, and a later
            // submit targets id 0.
            Response.Redirect("UpdateReply.aspx");
        }
    }
}
