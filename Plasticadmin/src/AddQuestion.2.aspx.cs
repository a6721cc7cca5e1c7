/*
 * Adds or edits one common-question record in the Access database. A QuestionId in the query
 * string switches the page into edit mode: Page_Load fills the two text boxes from that record,
 * and btnSubmit_Click updates that id instead of inserting a new row. Page_Load has to run first
 * on every request because it creates objQuestion, which both Bind and the submit handler use.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class AddQuestion : System.Web.UI.Page
    {
        /// <summary>
        /// Null until Page_Load creates it; it is rebuilt on every request, postbacks included.
        /// </summary>
        private QuestionInfoBLL objQuestion = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered outside the IsPostBack check, so the client CreateInfo call runs after
            // every render.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(6);</script>");
            objQuestion = new QuestionInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!this.Page.IsPostBack)
            {
                // Fills the form only when the id is present and matches at least one record. Bind
                // then reads element [0], so this Count check is what keeps an unknown id from
                // throwing there.
                if (Request.QueryString["QuestionId"] != null && objQuestion.QueryInfo("QuestionId", Request.QueryString["QuestionId"].Trim().ToString()).Count > 0)
                {
                    this.Bind();
                }
            }
        }

        //私有方法
        private void Bind()
        {
            QuestionInfo objInfo=objQuestion.QueryInfo("QuestionId", Request.QueryString["QuestionId"].Trim().ToString())[0];
            txtName.Text = objInfo.QuestionName.ToString();
            txtQuestionInfo.Text = objInfo.QuestionInfomation.ToString();
        }

        //提交
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The test runs on the untrimmed text, so whitespace-only input passes and is stored
            // as an empty string after Trim.
            if (txtName.Text == "" || txtQuestionInfo.Text == "")
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('问题名称或问题描述不能为空！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "question", script);
            }
            else
            {
                QuestionInfo objInfo=new QuestionInfo();
                objInfo.QuestionName=txtName.Text.Trim();
                objInfo.QuestionInfomation=txtQuestionInfo.Text.Trim();
                // Set on both insert and update, so editing a question resets its date to today.
                objInfo.QuestionDate=DateTime.Now.ToShortDateString();
                // The query string, not a form field, decides between update and insert.
                // Convert.ToInt32 throws FormatException on a non-numeric id.
                if (Request.QueryString["QuestionId"] != null)
                {
                    //修改
                    objInfo.QuestionId = Convert.ToInt32(Request.QueryString["QuestionId"]);
                    // When no row changes, no alert is registered and the page just re-renders.
                    if (objQuestion.UpdateByQuestionId(objInfo) > 0)
                    {
                        string script = "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('技术支持修改成功！',300,180,'提示','back()');</script>";
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "questionupdateSuccess", script);
                    }
                }
                else
                {
                    //添加
                    if (objQuestion.InsertInfo(objInfo) > 0)
                    {
                        string script = "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('技术支持添加成功！',300,180,'提示','back()');</script>";
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "questionSuccess", script);
                    }
                }
            }
        }

        //清空
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // The redirect drops QuestionId, so the page reloads empty in add mode.
            Response.Redirect("AddQuestion.aspx");
        }
    }
}
