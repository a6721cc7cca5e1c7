/*
 * Shows a single reply, chosen by the ReplyId query-string value, in a DetailsView that is bound
 * on first load only.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;
namespace Plastic.admin
{
    public class ShowReply : System.Web.UI.Page
    {
        protected Panel Panel1;
        protected DetailsView DetailsView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(2);</script>");
            // Created as a local on every request, although it is used only on the first load.
            ReplyInfoBLL objReply = new ReplyInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                // Without ReplyId nothing is bound and the DetailsView shows no record.
                if (Request.QueryString["ReplyId"] != null)
                {
                    DetailsView1.DataSource = objReply.QueryInfo("ReplyId", (Request.QueryString["ReplyId"].ToString().Trim()));
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
