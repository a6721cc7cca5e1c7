/*
 * Admin page that creates or edits one news item. When the query string carries a titleId that
 * matches an existing record, the first load fills the title and content boxes from it. Submitting
 * then updates that record; without a titleId, submitting inserts a new one. The news type comes
 * from Session["newTypeId"], which is read on every load and again on submit to fetch the type
 * record attached to the item.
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

namespace Plastic.admin
{
    public partial class AddNew : System.Web.UI.Page
    {
        #region 声明对象
        /// <summary>
        /// Created anew in every Page_Load, so the click handlers that run later in the same
        /// request rely on Page_Load having run first.
        /// </summary>
        NewInfoBLL objNew = null;
        public string typeId = null;
        #endregion
        #region 页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so the menu state is restored after
            // each round trip.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "2", "<script>CreateInfo(1);</script>");//设置菜单状态
            objNew = new NewInfoBLL(Server.MapPath("../database/#%#.asa"));//实例化BLL
            // Expects Session["newTypeId"] to hold the current news type id; the trimmed value is
            // kept in the public field typeId.
            typeId = Session["newTypeId"].ToString().Trim();
            #region 加载页面
            if (!Page.IsPostBack)
            {
                #region 更新新闻内容
                // The existence check comes before Convert.ToInt32 and the [0] index below, so a
                // titleId with no match leaves both boxes empty instead of failing here.
                if (Request.QueryString["titleId"] != null && objNew.QueryInfo("NewId", Request.QueryString["titleId"].Trim()).Count > 0)
                {
                    int newId=Convert.ToInt32(Request.QueryString["titleId"].Trim().ToString());
                    // Each field runs its own query, and each uses the first record returned for
                    // that id.
                    txtTitle.Text = objNew.QueryInfo("NewId", newId + "")[0].NewTitle.ToString();
                    txtContent.Text = objNew.QueryInfo("NewId", newId + "")[0].NewContent.ToString();                    
                }
                #endregion
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// 重置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Only clears the boxes; nothing stored is changed.
            txtTitle.Text = "";
            txtContent.Text = "";
        }
        /// <summary>
        /// 提交信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            #region 提交操作
            string title = txtTitle.Text.Trim();
            string content = txtContent.Text.Trim();
            NewTypeInfoBLL objNewType = null;
            NewInfo objNewInfo = null;
            // Both values are already trimmed, so whitespace-only input counts as empty and takes
            // the alert branch.
            if (title != "" && content != "")
            {
                objNewType = new NewTypeInfoBLL(Server.MapPath("../database/#%#.asa"));//实例化BLL
                objNewInfo = new NewInfo();
                objNewInfo.NewTitle = title;
                objNewInfo.NewContent = content;
                // Stored as a short date string, formatted by the server's current culture.
                objNewInfo.NewDate = DateTime.Now.ToShortDateString();
                // Uses the first type record whose NewTypeId matches the session value.
                objNewInfo.NewType = objNewType.QueryInfo("NewTypeId", Session["newTypeId"].ToString())[0];
                // Only the presence of titleId picks update over insert; it is not re-checked
                // against the database here.
                if (Request.QueryString["titleId"] != null)
                {
                    objNewInfo.NewId = Convert.ToInt32(Request.QueryString["titleId"].Trim().ToString());
                    // The success alert appears only when at least one row is affected; zero rows
                    // produces no message.
                    if (objNew.UpdateByNewId(objNewInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updateNewSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('新闻修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    if (objNew.InsertInfo(objNewInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addNewSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('新闻添加成功！',300,180,'提示','back()');</script>");

                    }
                }

            }
            else
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addNew", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('新闻标题或内容不能为空！',300,180,'提示');</script>");
            }
            #endregion
        }
    }
}
