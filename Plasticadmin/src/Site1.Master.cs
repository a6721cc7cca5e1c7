/*
 * Master page shared by the admin pages. Each load reads the page title, keywords and description
 * from an XML file into public strings for the markup, then guards access. On a first load, or
 * whenever no admin is in session, it turns off browser caching and either redirects to the login
 * page or shows counts of pending messages, dealer applications and new resumes, with panel1
 * visible only to VIP accounts. imgExit_Click clears the session keys and returns to login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using System.Collections.Generic;
using Common;

namespace Plastic.admin
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
       public string title = null;
       public string keyword = null;
       public string description = null;
       protected void Page_Load(object sender, EventArgs e)
       {
           //----------------元标记信息--------------------
           HandlXML hand = new HandlXML();

           // At least three nodes are needed; the first three supply title, keywords and
           // description in that order, and fewer cause an index error.
           List<ImageXML> nodes = hand.GetNode(Server.MapPath("../Manager.xml"));

           title = nodes[0].ImageName.ToString();

           // keyword and description hold whole meta tags rather than bare values, so the markup
           // writes them out as they are.
           keyword = "<meta content='" + nodes[1].ImageName.ToString() + "' name='keywords' />";


           description = "<meta content='" + nodes[2].ImageName.ToString() + "' name='description' />";
           //------------------------------------------
            if (!Page.IsPostBack || this.Session["admin"] == null)
            {
                //防止通过在地址栏返回跳过登录
                Response.Buffer = true;
                // The block runs on every first load and on any postback without a session admin;
                // postbacks with a valid session skip it, so lbTip and panel1 keep their values
                // from view state.
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                // Both the Expires-style and Cache-Control-style settings are made so that
                // HTTP/1.0 and HTTP/1.1 caches both skip the page.
                Response.Expires = 0;
                Response.CacheControl = "no-cache";
                Response.Cache.SetNoStore();
                if (this.Session["admin"] == null)
                {
                    // Response.Redirect ends the request by default, so the counting code below
                    // never runs without a session admin.
                    this.Response.Redirect("AdminLogin.aspx");
                }
                else
                {

                    MessageInfoBLL objMessage = new MessageInfoBLL(this.Server.MapPath("../database/#%#.asa"));
                    ApplicationInfoBLL objApplication = new ApplicationInfoBLL(this.Server.MapPath("../database/#%#.asa"));
                    ResumeInfoBLL objResume = new ResumeInfoBLL(this.Server.MapPath("../database/#%#.asa"));
                    AdminBLL objAdmin = new AdminBLL(this.Server.MapPath("../database/#%#.asa"));
                    // Records whose IsPass is "0" are the ones counted as awaiting review.
                    string messageNum = objMessage.QueryInfo("IsPass", "0").Count.ToString();
                    string applicationNum = objApplication.QueryInfo("IsPass", "0").Count.ToString();
                    string resumeNum = objResume.CountNum().ToString();

                    lbTip.Text = "有 " + messageNum + " 条留言、" + applicationNum + " 条经销商申请等待审核;  最新收到 " + resumeNum + " 份简历！";

                    //判断只有管理员才可以看到用户管理表
                    string userName = this.Session["admin"].ToString().Trim();
                    string purview = objAdmin.QueryPurview(userName);
                    // The stored purview is trimmed before the comparison, so padding around it
                    // does not change the result.
                    if (purview.Trim() == "VIP管理员")
                    {
                        this.panel1.Visible = true;
                    }
                    else
                    {
                        this.panel1.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing both session keys means the next master-page load finds no admin and redirects
        /// to login.
        /// </summary>
        protected void imgExit_Click(object sender, ImageClickEventArgs e)
        {
            Session["admin"] = null;
            Session["adminPwd"] = null;
            Response.Redirect("AdminLogin.aspx");
        }
    }
}
