/*
 * Lets an administrator review one message, chosen by the MessageId query value, then approve it
 * and optionally reply. Panel1 holds the details and the approve button. A successful approval
 * swaps in Panel2, which holds the reply box. Replying inserts a ReplyInfo linked to the message,
 * marks the message as replied, and redirects to ReplyManager. The exit button either returns to
 * Panel1 when the box is empty, or saves the reply the same way and then returns to Panel1.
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
using SolleTra;


namespace Plastic.admin
{
    public class ShowMessage : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.DetailsView DetailsView1;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.TextBox txtReply;
        protected System.Web.UI.WebControls.Button btnReply;
        protected System.Web.UI.WebControls.Button btnExit;

        BLL.MessageInfoBLL objMessage = null;
        BLL.ReplyInfoBLL objReply = null;
        /// <summary>
        /// This field is set only during the first load and is not kept across postbacks, so the
        /// handlers read the query string again instead.
        /// </summary>
        string messageId = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");
            objMessage = new BLL.MessageInfoBLL(Server.MapPath("../database/#%#.asa"));
            objReply = new BLL.ReplyInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["MessageId"] != null)
                {
                    // Without a MessageId the details view stays unbound, but the panels are still
                    // set below.
                    DetailsView1.DataSource = objMessage.QueryInfo("MessageId", Request.QueryString["MessageId"].ToString().Trim());

                    DetailsView1.DataBind();

                    messageId = Request.QueryString["MessageId"].ToString().Trim();

                }

                // Panel visibility is saved in view state, so this first-load setting holds until
                // a handler changes it.
                Panel1.Visible = true;

                Panel2.Visible = false;
            }
        }

        /// <summary>
        /// 留言通过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // The arguments are the column, the new value and the id. A missing MessageId makes
            // ToString throw here.
            if (objMessage.UpdateState("IsPass", "1", Request.QueryString["MessageId"].ToString()) > 0)
            {
                Panel1.Visible = false;
                Panel2.Visible = true;
            }
        }

        /// <summary>
        /// 回复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReply_Click(object sender, EventArgs e)
        {
            // Only an exactly empty reply is rejected.
            if (txtReply.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reply", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('回复留言不能为空！',300,180,'提示');</script>");
                return;

            }

            Models.ReplyInfo rInfo = new Models.ReplyInfo();
            rInfo.ReplayInfo = txtReply.Text;
            rInfo.ReplayDate = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            // The message is fetched again to link the reply, and [0] throws if no message matches
            // the id.
            rInfo.MessageInfo = objMessage.QueryInfo("MessageId", Request.QueryString["MessageId"].ToString())[0];

            if (objReply.InsertInfo(rInfo) > 0)
            {
                //修改留言表实现是否回复
                if (objMessage.UpdateState("IsReplay", "1", Request.QueryString["MessageId"].ToString()) > 0) 
                {
                    // The redirect happens only when both the insert and the state update report
                    // affected rows; otherwise the page stays on Panel2.
                    Response.Redirect("ReplyManager.aspx");
                
                }
            }
        }

        /// <summary>
        /// 不回复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExit_Click(object sender, EventArgs e)
        {
            //没有填写回复时不保存回复，直接返回留言
            if (txtReply.Text == "")
            {
                // With an empty box nothing is saved and the details panel is shown again.
                Panel1.Visible = true;
                Panel2.Visible = false;
                return;
            }
            Models.ReplyInfo rInfo = new Models.ReplyInfo();
            rInfo.ReplayInfo = txtReply.Text;
            rInfo.ReplayDate = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            rInfo.MessageInfo = objMessage.QueryInfo("MessageId", Request.QueryString["MessageId"].ToString())[0];

            if (objReply.InsertInfo(rInfo) > 0)
            {
                //修改留言表实现是否回复
                if (objMessage.UpdateState("IsReplay", "1", Request.QueryString["MessageId"].ToString()) > 0)
                {
                    // The reply is saved the same way as in btnReply_Click, but the page returns
                    // to the details panel instead of redirecting.
                    Panel1.Visible = true;

                    Panel2.Visible = false;

                }
            }
        }
    }
}
