/*
 * Logs administrators into the admin area. Page_Load builds the admin business object on every
 * request and reads Manager.xml by node position into the public title, keyword and description
 * fields. On first load it also clears the admin session values. imgLogin_Click looks up the
 * stored password for the entered user name and compares it with the input. On a match it puts the
 * name and password in the session and redirects to CompanyInfo.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Common;
using BLL;
using Models;
using System.Collections.Generic;

namespace All.admin
{
    public class AdminLogin : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtPwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.ImageButton imgLogin;
        protected System.Web.UI.WebControls.ImageButton imgClear;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

       public BLL.AdminBLL objAdmin = null;
       public string title = null;
       public string keyword = null;
       public string description = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            objAdmin = new BLL.AdminBLL(Server.MapPath("../database/#%#.asa"));
            Common.HandlXML hand = new Common.HandlXML();
            // Nodes are read by position, so the file needs at least three nodes or the indexing
            // below throws.
            List<Common.ImageXML> nodes = hand.GetNode(Server.MapPath("../Manager.xml"));
            title = nodes[0].ImageName.ToString();
            // The keyword and description values are wrapped into complete meta tag strings here.
            keyword = "<meta content='" + nodes[1].ImageName.ToString() + "' name='keywords' />";
            description = "<meta content='" + nodes[2].ImageName.ToString() + "' name='description' />";
            if (!this.Page.IsPostBack) 
            {
                // Clearing these on every first request means that opening the login page ends any
                // current admin session.
                Session["admin"] = null;
                Session["adminPwd"] = null;
                // The session timeout is in minutes, so this sets one hour.
                Session.Timeout = 60;
            }
        }

        /// <summary>
        /// 登陆后台管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgLogin_Click(object sender, ImageClickEventArgs e)
        {

            // IsValid reflects the two required-field validators, so nothing is looked up if
            // either box is empty.
            if (Page.IsValid)
            {
                string pwd = objAdmin.QueryPwd(txtName.Text.Trim());

                // The code treats a null password as "no such user" and shows a user-name error.
                if (pwd == null)
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "user", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('用户名输入错误！',300,180,'提示');</script>");
                }
                else 
                {
                    // Both sides are trimmed and compared with ordinal string equality, so case
                    // matters.
                    if (pwd == txtPwd.Text.Trim()) 
                    {
                        Session["admin"] = txtName.Text.Trim();
                        Session["adminPwd"] = txtPwd.Text.Trim();
                        // Response.Redirect(string) ends the current response, so no further page
                        // code runs after a successful login.
                        Response.Redirect("CompanyInfo.aspx");
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "pwd", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('密码输入错误！',300,180,'提示');</script>");
                    }
                
                }
            
            }


        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgClear_Click(object sender, ImageClickEventArgs e)
        {
            txtName.Text = "";
            txtPwd.Text = "";
        }
    }
}
