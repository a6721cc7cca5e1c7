/*
 * Edits the single text block stored under the key DistributorSupport through a rich-text editor
 * control. The first load fills the editor with the current text. Submit rejects blank content;
 * otherwise it writes the trimmed text back under the same key, and a ymPrompt message appears
 * only when the update returns more than zero.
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
using System.Data.SqlClient;
using System.Data.Sql;

namespace Plastic.admin
{
    public partial class DistributorSupport : System.Web.UI.Page
    {
        private SuggestInfoBLL objSuggest = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "4", "<script>CreateInfo(4);</script>");
            objSuggest = new SuggestInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // Loaded only on the first request, so on a postback the editor keeps what the
                // user typed.
                txtContent.Text = objSuggest.QueryInfo("DistributorSupport");
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtContent.Text.Trim() == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('经销商支持不能为空！',300,180,'提示');</script>");
            }
            else
            {
                // The same key string is used for reading and writing, and only a result above
                // zero triggers the success message.
                if (objSuggest.UpdateBySuggestId("DistributorSupport", txtContent.Text.Trim()) > 0)
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商支持修改成功！',300,180,'提示');</script>");
                }
            }
        }
    }
}
