/*
 * Admin page that shows one reply, selected by the ReplyId query value, in a DetailsView on first
 * load. The page has no postback handling.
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
    public partial class ShowReply : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(2);</script>");
            // A local variable, because only Page_Load uses it.
            ReplyInfoBLL objReply = new ReplyInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["ReplyId"] != null)
                {
                    // Binds the query result list. With no ReplyId, the DetailsView stays unbound.
                    DetailsView1.DataSource = objReply.QueryInfo("ReplyId", Request.QueryString["ReplyId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
