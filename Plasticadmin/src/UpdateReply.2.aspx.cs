/*
 * Edits the text of one reply identified by ReplyId. The first GET fills txtReply through Bind,
 * submit saves the text with a fresh timestamp through UpdateByReplyId, and reset reloads the
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class UpdateReply : System.Web.UI.Page
    {
        private ReplyInfoBLL objReply = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");
            objReply = new ReplyInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                // Checks that the id exists before Bind indexes element [0] of the result.
                if (Request.QueryString["ReplyId"] != null && objReply.QueryInfo("ReplyId", Request.QueryString["ReplyId"].ToString().Trim()).Count > 0)
                {
                    Bind();
                }
            }
        }

        //私有方法
        private void Bind()
        {
            txtReply.Text = objReply.QueryInfo("ReplyId", Request.QueryString["ReplyId"].ToString().Trim())[0].ReplayInfo;
        }

        //提交
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            ReplyInfo objInfo = new ReplyInfo();
            objInfo.ReplayInfo = txtReply.Text;
            // Joins the date and time with a space, both formatted in the server's current
            // culture.
            objInfo.ReplayDate = DateTime.Now.ToShortDateString()+" "+DateTime.Now.ToShortTimeString();
            // A missing ReplyId converts to 0 rather than throwing.
            objInfo.ReplyId = Convert.ToInt32(Request.QueryString["ReplyId"]);
            if (objReply.UpdateByReplyId(objInfo) > 0)
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('回复信息修改成功！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "replyupdateSuccess", script);
            }
        }

        //清空
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // The redirect drops ReplyId, so the reloaded page leaves txtReply empty.
            Response.Redirect("UpdateReply.aspx");
        }
    }
}
