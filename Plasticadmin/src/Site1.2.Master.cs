/*
 * Master page shared by the admin pages. It sends visitors without a Session["admin"] login to the
 * login page and disables caching of the response. For logged-in users it shows counts of pending
 * messages, pending dealer applications and received resumes, and it makes panel1 visible only for
 * the VIP purview. The exit button clears the login session keys and redirects to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on the first GET, and on any postback once the session has lost its login, so
            // an expired login is caught in the middle of a form as well.
            if (!this.Page.IsPostBack || this.Session["admin"] == null)
            {
                // Past expiry dates plus no-store keep the browser from redisplaying a cached
                // admin page after logout, for example through Back.
                this.Response.Buffer = true;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Expires = 0;
                Response.CacheControl = "no-cache";
                Response.Cache.SetNoStore();
                if (this.Session["admin"] == null)
                {
                    this.Response.Redirect("AdminLogin.aspx");
                }
                else
                {
                    MessageInfoBLL objMessage = new MessageInfoBLL(this.Server.MapPath("../database/Admin.mdb"));
                    ApplicationInfoBLL objApp = new ApplicationInfoBLL(this.Server.MapPath("../database/Admin.mdb"));
                    ResumeInfoBLL objResume = new ResumeInfoBLL(this.Server.MapPath("../database/Admin.mdb"));
                    AdminBLL objAdmin = new AdminBLL(this.Server.MapPath("../database/Admin.mdb"));
                    // Both counts come from records whose IsPass field equals "0"; resumes are
                    // counted by CountNum instead.
                    string messageNum = objMessage.QueryInfo("IsPass", "0").Count.ToString();
                    string appNum = objApp.QueryInfo("IsPass", "0").Count.ToString();
                    string resumeNum = objResume.CountNum().ToString();
                    lbTip.Text = "有 " + messageNum + " 条留言、" + appNum + " 条经销商申请等待审核;  最新收到 " + resumeNum + " 份简历！";
                    string name = this.Session["admin"].ToString().Trim();
                    string purview = objAdmin.QueryPurview(name);
                    // The comparison is an exact match after Trim; any other purview string hides
                    // panel1.
                    if (purview.Trim() == "VIP管理员")
                    {
                        panel1.Visible = true;
                    }
                    else
                    {
                        panel1.Visible = false;
                    }
                }
            }
        }

        protected void imgExit_Click(object sender, ImageClickEventArgs e)
        {
            // Both session keys are cleared, so the master's check redirects the next request to
            // login.
            this.Session["admin"] = null;
            this.Session["adminPwd"] = null;
            this.Response.Redirect("AdminLogin.aspx");
        }
    }
}
