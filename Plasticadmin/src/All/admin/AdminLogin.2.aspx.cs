/*
 * Admin login page. It looks up the stored password for the entered user name through
 * AdminBLL.QueryPwd, and on an exact match keeps the name and password in Session and redirects to
 * CompanyInfo.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace All.admin
{
    public partial class AdminLogin : System.Web.UI.Page
    {
        public BLL.AdminBLL objAdmin = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            objAdmin = new BLL.AdminBLL(Server.MapPath("../database/Admin.mdb"));
            // On the first load, both session keys are cleared, ending any earlier admin session,
            // and the timeout is set to 60 minutes.
            if (!Page.IsPostBack)
            {
                //初始化session对象
                Session["admin"] = null;
                Session["adminPwd"] = null;
                Session.Timeout = 60;
            }
        }

        /// <summary>
        /// The lookup runs only when the page validators passed. A null from QueryPwd means an
        /// unknown user; otherwise the trimmed strings are compared exactly, so case matters.
        /// </summary>
        protected void imgLogin_Click(object sender, ImageClickEventArgs e)
        {
            //判断基础验证是否成功
            if (this.Page.IsValid)
            {
                //查询密码
                string pwd = objAdmin.QueryPwd(txtName.Text.Trim());
                //判断是否存在
                if (pwd == null)
                {
                     Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "user", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('用户名输入错误！',300,180,'提示');</script>");
                }
                else
                {
                    if (pwd == txtPwd.Text.Trim())
                    {
                        Session["admin"] = txtName.Text.Trim();
                        Session["adminPwd"] = txtPwd.Text.Trim();
                        Response.Redirect("CompanyInfo.aspx");
                    }
                    else
                    {
                         Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "pwd", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('密码输入错误！',300,180,'提示');</script>");
                    }
                }
            }
        }

        /// <summary>
        /// Only empties the two text boxes; the session is left unchanged.
        /// </summary>
        protected void imgClear_Click(object sender, ImageClickEventArgs e)
        {
            //清空文本框
            txtName.Text="";
            txtPwd.Text="";
        }
    }
}
