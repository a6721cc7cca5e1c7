/*
 * Lets the admin edit the company profile, stored through SuggestInfoBLL under the key
 * "CompanyInfo". The first load fills the editor with the stored text, and submit writes the
 * trimmed text back.
 */
using Common;
using Models;
using System;
using System.Web;
using System.Web.UI;

namespace Plastic.admin
{
    public partial class CompanyInfo : System.Web.UI.Page
    {
        BLL.SuggestInfoBLL objSuggest = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "5", "<script>CreateInfo(0);</script>");
             objSuggest = new BLL.SuggestInfoBLL(Server.MapPath("../database/Admin.mdb"));
            // Loads only on the first request, so the edited text is not overwritten before
            // btnSubmit_Click reads it.
            if (!Page.IsPostBack)
            {
                //查询内容（公司简介）
                txtContent.Text = objSuggest.QueryInfo("CompanyInfo").Trim();
            }
        }

        /// <summary>
        /// 提交公司简介
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Text that trims to "" counts as empty, so nothing is written.
            if (txtContent.Text.Trim()=="")
            {
                 Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('公司简介不能为空！',300,180,'提示');</script>");
            }
            else
            {
                 //修改公司简介
                 if (objSuggest.UpdateBySuggestId("CompanyInfo", txtContent.Text.Trim()) > 0)
                 {
                     // Shown only when the update reports more than 0 rows; otherwise no message
                     // appears.
                     Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('公司简介修改成功！',300,180,'提示');</script>");
                 }
            }
        }
    }
}
