/*
 * Lets an administrator either edit an existing news item or add a new one, depending on whether a
 * titleId query string is present. Page_Load builds the news business object over the Access
 * database and reads the news type id from Session. On first load with a titleId that matches a
 * record, it fills the title and content boxes. btnSubmit_Click validates both fields, builds a
 * NewInfo model whose type is looked up from the same Session value, then updates by id or
 * inserts, and shows an alert on success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class AddNew : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so the client-side CreateInfo call
            // runs after each render.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "2", "<script>CreateInfo(1);</script>");
            // Rebuilt on every request because page fields do not survive between requests, and
            // Page_Load runs before the button handlers that use it.
            objNew = new NewInfoBLL(Server.MapPath("../database/Admin.mdb"));
            // Session must already hold newTypeId when this page is requested, because ToString on
            // a missing entry throws before any other work.
            typeId = Session["newTypeId"].ToString().Trim();
            // Filling only on first load keeps the user's edits from being replaced by the stored
            // values on postback.
            if (!Page.IsPostBack)
            {
                // Existence is checked with the raw string before conversion, so an id with no
                // matching record leaves both boxes empty.
                if (Request.QueryString["titleId"] != null && objNew.QueryInfo("NewId", Request.QueryString["titleId"].Trim()).Count > 0)
                {
                    int titleId = Convert.ToInt32(Request.QueryString["titleId"].Trim().ToString());
                    // QueryInfo runs again for each field, and index 0 exists because the count
                    // check above passed.
                    this.txtTitle.Text = objNew.QueryInfo("NewId", titleId + "")[0].NewTitle.ToString();
                    this.txtContent.Text = objNew.QueryInfo("NewId", titleId + "")[0].NewContent.ToString();
                }
            }
            
        }
        /// <summary>
        /// 声明对象
        /// </summary>
        private BLL.NewInfoBLL objNew = null;
        public string typeId = null;

        protected void btnRest_Click(object sender, EventArgs e)
        {
            this.txtTitle.Text = "";
            this.txtContent.Text = "";
        }
        /// <summary>
        /// 新闻发布按钮响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string title = this.txtTitle.Text.Trim();
            string content = this.txtContent.Text.Trim();
                // The test uses trimmed text, so whitespace-only input counts as empty.
                if (title == "" || content == "")
                {
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), "addNew", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('新闻标题或内容不能为空！',300,180,'提示');</script>");
                }
                else
                {
                    BLL.NewTypeInfoBLL objNewType = new NewTypeInfoBLL(Server.MapPath("../database/Admin.mdb"));
                    Models.NewInfo model = new NewInfo();
                    model.NewTitle = title;
                    model.NewContent = content;
                    // Stored as a short date string in the server's current culture, not as a
                    // DateTime.
                    model.NewDate = DateTime.Now.ToShortDateString();
                    
                    // Reads the untrimmed Session value, unlike the trimmed typeId field.
                    model.NewType = objNewType.QueryInfo("NewTypeId",Session["newTypeId"].ToString())[0];
                    // A titleId on the URL selects update mode, and without it the model is
                    // inserted.
                    if (Request.QueryString["titleId"] != null)
                    {
                        model.NewId = Convert.ToInt32(Request.QueryString["titleId"].Trim().ToString());
                        // Success is judged by a positive affected count, and a zero count shows
                        // no message.
                        if (objNew.UpdateByNewId(model) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "updateNewSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('新闻修改成功！',300,180,'提示','back()');</script>");
                            
                        }
                    }
                    else
                    {
                        if (objNew.InsertInfo(model) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "addNewSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('新闻添加成功！',300,180,'提示','back()');</script>");
                            
                        }
                    }
                    
                }
        }

    }
}
