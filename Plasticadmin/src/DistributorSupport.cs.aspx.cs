/*
 * Edits the single text block stored under the key "DistributorSupport" through SuggestInfoBLL. On
 * first load the eWebEditorExt editor is filled with that text. Submitting rejects empty trimmed
 * text, writes the trimmed text back, and shows a success alert when the update reports a positive
 * count.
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
using Common;

namespace Plastic.admin
{
    public class DistributorSupport : System.Web.UI.Page
    {
        protected eWebEditorExt.UI.eWebEditorExt txtContent;
        protected Button btnSubmit;

        private SuggestInfoBLL objSuggest = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "4", "<script>CreateInfo(4);</script>");
            objSuggest = new SuggestInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {

                // Loaded only on first request, so a postback keeps the user's edits instead of
                // reloading the stored text.
                txtContent.Text = objSuggest.QueryInfo("DistributorSupport");
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            #region 提交修改

            if (txtContent.Text.Trim() == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('经销商支持不能为空！',300,180,'提示');</script>");
                return;
            }
            // The success alert appears only if UpdateBySuggestId returns a positive count;
            // otherwise nothing is shown.
            if (objSuggest.UpdateBySuggestId("DistributorSupport", txtContent.Text.Trim()) > 0)
            {
                //弹出提示框
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商支持修改成功！',300,180,'提示');</script>");
            }
            #endregion
        }
    }
}
