/*
 * Edits the stored text block keyed RecruitingProcess with a rich-text editor, in the same way
 * DistributorSupport handles its own key. The first load fills the editor with the trimmed stored
 * text. Submit rejects blank content; otherwise it saves the trimmed text, and a success alert
 * appears only when the update returns more than zero.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Sql;
using BLL;
using Models;


namespace Plastic.admin
{
    public partial class RecruitingProcess : System.Web.UI.Page
    {
        private SuggestInfoBLL objSuggest=null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "5", "<script>CreateInfo(5);</script>");
            objSuggest = new SuggestInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // Loaded only on the first request so that a postback keeps the edited text;
                // unlike DistributorSupport, the loaded text is trimmed before display.
                txtContent.Text = objSuggest.QueryInfo("RecruitingProcess").Trim();
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtContent.Text.Trim()=="")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('招聘流程不能为空！',300,180,'提示');</script>");
            }
            else
            {
                // Reads and writes use the same key, so the next first load shows the saved text.
                if (objSuggest.UpdateBySuggestId("RecruitingProcess", txtContent.Text.Trim())>0)
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘流程修改成功！',300,180,'提示');</script>");

                }
            }
        }
    }
}
