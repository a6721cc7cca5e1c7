/*
 * Shows one message, chosen by the MessageId query value, and lets the admin approve it and then
 * reply. Panel1 holds the details and approve button, and Panel2 holds the reply box. The first
 * load shows Panel1, and a successful approval switches to Panel2. A reply inserts a ReplyInfo
 * linked to the message and then sets IsReplay to "1". After that, btnReply moves to
 * ReplyManager.aspx, while btnExit returns to Panel1. Every handler reads MessageId again from the
 * query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;

namespace Plastic.admin
{
    public partial class ShowMessage : System.Web.UI.Page
    {
        //实例化对象
        BLL.MessageInfoBLL objMessage = null;
        /// <summary>
        /// Both are rebuilt in Page_Load on each request, since every handler uses them.
        /// </summary>
        BLL.ReplyInfoBLL objReply = null;

        //获取每条留言的ID，该字段是全局字段
        string messageId = null;
        /// <summary>
        /// messageId is set only on the first load; a page object lives for one request, so it is
        /// null again on postbacks, and the handlers read the query string instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //设置菜单状态
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(2);</script>");

            objMessage = new BLL.MessageInfoBLL(Server.MapPath("../database/Admin.mdb"));
            objReply = new BLL.ReplyInfoBLL(Server.MapPath("../database/Admin.mdb"));

            if (!this.Page.IsPostBack)
            {
                // Without MessageId the details view is left unbound, but the panels are still set
                // below.
                if (Request.QueryString["MessageId"] != null)
                {
                    //查找一条信息并且绑定
                    DetailsView1.DataSource = objMessage.QueryInfo("MessageId", Request.QueryString["MessageId"].ToString().Trim());
                    DetailsView1.DataBind();
                    //保存留言编号
                    messageId = Request.QueryString["MessageId"].ToString().Trim();
                }
                Panel1.Visible = true;
                Panel2.Visible = false;
            }
        }

        /// <summary>
        /// 审核留言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Calling ToString on a missing MessageId throws, so the handlers require it in the
            // query string. The panels switch only when the update reports more than 0 rows.
            if (objMessage.UpdateState("IsPass", "1", Request.QueryString["MessageId"].ToString()) > 0)
            {
                Panel1.Visible = false;
                Panel2.Visible = true;
            }
        }

        /// <summary>
        /// 回复留言,并且退出显示信息页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReply_Click(object sender, EventArgs e)
        {
            ReplyInfo objInfo = null;
            // An exact empty test: a reply of only spaces is saved.
            if (txtReply.Text == "")
            {
                 Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reply", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('回复留言不能为空！',300,180,'提示');</script>");
            }
            else
            {
                objInfo = new ReplyInfo();
                objInfo.ReplayInfo = txtReply.Text;
                objInfo.ReplayDate = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
                // The message is looked up again and its first row is linked to the reply.
                objInfo.MessageInfo = objMessage.QueryInfo("MessageId", Request.QueryString["MessageId"].ToString())[0];
                if (objReply.InsertInfo(objInfo) > 0)
                {
                    // The flag is set only after the insert succeeds; the redirect needs both
                    // steps to return more than 0, otherwise the page stays with no message.
                    if (objMessage.UpdateState("IsReplay", "1", Request.QueryString["MessageId"].ToString()) > 0)
                    {
                        Response.Redirect("ReplyManager.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// 保存回复并返回留言显示面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExit_Click(object sender, EventArgs e)
        {
            //没有填写回复时不保存回复，直接返回留言
            if (txtReply.Text == "")
            {
                // Nothing was typed, so no reply is stored and the view returns to the message
                // details.
                Panel1.Visible = true;
                Panel2.Visible = false;
                return;
            }
            ReplyInfo objInfo = new ReplyInfo();
            objInfo.ReplayInfo = txtReply.Text;
            objInfo.ReplayDate = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            // Same steps as btnReply_Click, but it stays on this page.
            objInfo.MessageInfo = objMessage.QueryInfo("MessageId", Request.QueryString["MessageId"].ToString())[0];
            if (objReply.InsertInfo(objInfo) > 0)
            {
                if (objMessage.UpdateState("IsReplay", "1", Request.QueryString["MessageId"].ToString()) > 0)
                {
                    // Panel1 is shown again only when both the insert and the flag update report
                    // rows.
                    Panel1.Visible = true;
                    Panel2.Visible = false;
                }
            }
        }
    }
}
