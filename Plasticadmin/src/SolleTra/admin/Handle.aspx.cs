/*
 * Changes one admin account's purview from query-string values and ends by sending the browser to
 * ManagerUser.aspx. A change is made only when type and userName are present and the logged-in
 * session admin has the VIP purview. Type "1" grants VIP, and any other value sets the ordinary
 * purview.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BLL;

namespace SolleTra.admin
{
    public partial class Handle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The database path is resolved relative to this page's folder.
            BLL.AdminBLL objAdmin = new AdminBLL(Server.MapPath("../database/#%#.asa"));

            //只有登录的VIP管理员才可以修改权限
            if (Request.QueryString["type"] != null && Session["admin"] != null && (objAdmin.QueryPurview(Session["admin"].ToString().Trim()) ?? "").Trim() == "VIP管理员")
            {
                if (Request.QueryString["userName"] != null)
                {
                    string type = Request.QueryString["type"].ToString().Trim();
                    string userName = Request.QueryString["userName"].ToString().Trim();
                    string typeStr;
                    // Any type other than "1", including unexpected text, sets the ordinary
                    // purview rather than being rejected.
                    if (type == "1")
                    {
                        typeStr = "VIP管理员";
                    }
                    else
                    {
                        typeStr = "普通管理员";
                    }
                    if (objAdmin.UpdatePurview(typeStr,userName) > 0)
                    {
                        // Redirect ends the request, so after a successful update the redirect
                        // below is not reached.
                        Response.Redirect("ManagerUser.aspx");
                    }
                }
            }

            // Reached on refused access, missing values or a zero-row update, so every path still
            // returns to the user list.
            Response.Redirect("ManagerUser.aspx");
        }
    }
}
