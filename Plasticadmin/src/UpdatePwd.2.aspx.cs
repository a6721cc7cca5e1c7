/*
 * Changes the password of the administrator named in Session["admin"]. The old password typed is
 * compared with the copy in Session["adminPwd"]. On a match, AdminBLL.UpdatePwd stores the new
 * password and the session copy is refreshed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class UpdatePwd : System.Web.UI.Page
    {
        AdminBLL objAdmin = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            objAdmin = new AdminBLL(Server.MapPath("../database/Admin.mdb"));
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Both session entries must be set, because ToString on a missing entry throws
                // NullReferenceException. The typed old password is trimmed before the comparison.
                if (txtOldPwd.Text.Trim() == Session["adminPwd"].ToString())
                {
                    // A false result shows no message.
                    if (objAdmin.UpdatePwd(Session["admin"].ToString(), txtNewPwd.Text.Trim()))
                    {
                        // Keeps the session copy in step, so a second change in the same session
                        // is checked against the new password.
                        Session["adminPwd"] = txtNewPwd.Text.Trim();
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updatepwd", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('密码修改成功！',300,180,'提示');</script>");
                    }
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "alert", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('旧密码输入错误！',300,180,'提示');</script>");
                }
            }
        }

        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Reloads the page to clear the form.
            Response.Redirect("UpdatePwd.aspx");
        }
    }
}
