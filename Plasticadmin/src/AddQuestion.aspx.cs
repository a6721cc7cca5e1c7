/*
 * Serves one form that both adds a new common question and edits an existing one, choosing the
 * mode by whether a QuestionId query-string value is present. Page_Load builds the business object
 * on every request so the click handlers can use it, and on the first load fills the form only
 * when the id matches a stored record. The submit handler checks for empty fields, then saves
 * either an update or an insert and confirms success with a client-side alert.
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
    public partial class AddQuestion : System.Web.UI.Page
    {
        private QuestionInfoBLL objQuestion = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(6);</script>");

            // Created on postbacks too, because btnSubmit_Click reads and writes through this
            // object.
            objQuestion = new QuestionInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // Checking Count first keeps Bind from indexing [0] into an empty result when the
                // id matches no record; the same query runs again inside Bind.
                if (Request.QueryString["QuestionId"] != null && objQuestion.QueryInfo("QuestionId", Request.QueryString["QuestionId"].Trim().ToString()).Count > 0)
                {
                     Bind();
                }
            }
        }

        private void Bind()
        {
            QuestionInfo question =objQuestion.QueryInfo("QuestionId", Request.QueryString["QuestionId"].Trim().ToString())[0];
            this.txtName.Text = question.QuestionName.ToString();
            this.txtQuestionInfo.Text = question.QuestionInfomation.ToString();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The raw text is compared, so input made only of spaces passes this check and is then
            // saved trimmed to an empty string.
            if (this.txtName.Text == "" || this.txtQuestionInfo.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "question", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('问题名称或问题描述不能为空！',300,180,'提示');</script>");
            }
            else
            {
                QuestionInfo question = new QuestionInfo();
                question.QuestionName = this.txtName.Text.Trim();
                question.QuestionInfomation = txtQuestionInfo.Text.Trim();
                question.QuestionDate = System.DateTime.Now.ToShortDateString();

                // Edit mode is decided from the query string again on postback, since the form
                // itself carries no id.
                if (Request.QueryString["QuestionId"] != null)
                {
                    // Convert.ToInt32 throws FormatException when the query value is not numeric.
                    question.QuestionId = System.Convert.ToInt32(Request.QueryString["QuestionId"]);
                    // No message is shown when the update or insert affects zero rows.
                    if (objQuestion.UpdateByQuestionId(question) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "questionupdateSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('技术支持修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    if (objQuestion.InsertInfo(question) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "questionSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('技术支持添加成功！',300,180,'提示','back()');</script>");
                    }
                }
            }
        }

        /// <summary>
        /// Redirecting to the bare page drops the QuestionId value, so a reset also leaves edit
        /// mode and shows an empty add form.
        /// </summary>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            Response.Redirect("AddQuestion.aspx");
        }
    }
}
