/*
 * Lets the logged-in admin change the password. Submit proceeds only when the page validators
 * pass, the new password matches its repeat, and the old password equals Session["adminPwd"]. On
 * success it calls AdminBLL.UpdatePwd for the user name in Session["admin"]. It then updates the
 * session copy so that a later change is checked against the new password.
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

namespace Plastic.admin
{
    public partial class UpdatePwd : System.Web.UI.Page
    {
        private AdminBLL objAdmin = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            objAdmin = new AdminBLL(Server.MapPath("../database/#%#.asa"));

        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // IsValid reflects the three RequiredFieldValidators, so all three boxes hold
            // non-blank text inside this block.
            if (this.Page.IsValid)
            {
                if (txtNewPwd.Text.Trim() != txtReplyPwd.Text.Trim())
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "alert", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('两次输入的新密码不一致！',300,180,'提示');</script>");
                }
                else if (txtOldPwd.Text.Trim() == Session["adminPwd"].ToString())
                {
                    // Both session entries must be present here; a missing one makes ToString
                    // throw a NullReferenceException.
                    if (objAdmin.UpdatePwd(Session["admin"].ToString(), txtNewPwd.Text.Trim()))
                    {
                        // Keeps the session copy in step with the stored password so that a second
                        // change in the same session compares against the new value.
                        Session["adminPwd"] = txtNewPwd.Text.Trim();
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updatepwd", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('密码修改成功！',300,180,'提示');</script>");
                    }
                }
                else
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "alert", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('旧密码输入错误！',300,180,'提示');</script>");
                }
            }
        }
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Redirecting to the same page reloads it with empty boxes.
            Response.Redirect("UpdatePwd.aspx");
        }
    }
}
