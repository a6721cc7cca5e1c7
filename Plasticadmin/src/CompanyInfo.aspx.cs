/*
 * Edits the company profile text. The text is stored under the key "CompanyInfo" through the
 * suggest-info business object. On first load the editor is filled from that key. On submit, blank
 * text is rejected with an alert, otherwise the trimmed text is written back, and a success alert
 * appears only when the update reports at least one affected row.
 */
using System;

using System.Web;

using SolleTra;

namespace Plastic.admin
{
    public class CompanyInfo : System.Web.UI.Page
    {
        protected eWebEditorExt.UI.eWebEditorExt txtContent;
        protected System.Web.UI.WebControls.Button btnSubmit;

        BLL.SuggestInfoBLL objSuggest = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "5", "<script>CreateInfo(0);</script>");
            objSuggest = new BLL.SuggestInfoBLL(Server.MapPath("../database/#%#.asa"));

            if (!this.Page.IsPostBack)
            {
                // The editor is filled only on the first request, so a postback keeps what the
                // user typed.
                txtContent.Text = objSuggest.QueryInfo("CompanyInfo").Trim();
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtContent.Text.Trim() == "") 
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('公司简介不能为空！',300,180,'提示');</script>");
                return;
            }

            // The same key used for loading is used for saving, and the text is stored trimmed.
            if (objSuggest.UpdateBySuggestId("CompanyInfo", txtContent.Text.Trim()) > 0) 
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('公司简介修改成功！',300,180,'提示');</script>");
            }
        
        }
    } 
}
