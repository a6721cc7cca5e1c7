/*
 * Edits one stored text block, keyed "PersonTactics", through a rich text editor. The first load
 * fills the editor with the trimmed stored text, and submit saves the trimmed text unless it is
 * empty, confirming success with an alert.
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
    public partial class PersonTactics : System.Web.UI.Page
    {
        private SuggestInfoBLL objSuggest = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "5", "<script>CreateInfo(5);</script>");

            // Created on every request because the submit handler on postback uses it.
            objSuggest = new SuggestInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // This overload takes a field key and returns a string, unlike the parameterless
                // call on the contact page, which returns a whole record.
                this.txtContent.Text = objSuggest.QueryInfo("PersonTactics").Trim();
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Trimming before the check rejects input made only of spaces.
            if (txtContent.Text.Trim() == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('人才策略不能为空！',300,180,'提示');</script>");
            }
            else
            {
                // The same key that Page_Load read names the value to update; no message is shown
                // when zero rows change.
                if (objSuggest.UpdateBySuggestId("PersonTactics", txtContent.Text.Trim()) > 0)
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('人才策略修改成功！',300,180,'提示');</script>");
                }
            }
        }
    }
}
