/*
 * Changes an admin's purview from query-string values and then returns to ManagerUser.aspx. A type
 * of "1" maps to the VIP purview string, and any other value maps to the ordinary one; userName
 * picks the account. Every path ends in a redirect, so the page has no output of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SolleTra.admin
{
    /// <summary>
    /// 该页面用于管理员的权限的修改
    /// </summary>
    public partial class Handle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.AdminBLL objAdmin = new BLL.AdminBLL(Server.MapPath("../database/Admin.mdb"));
            string purview;
            string userName;
            if (Request.QueryString["type"] != null)
            {
                if (Request.QueryString["userName"] != null)
                {
                    purview = Request.QueryString["type"].ToString().Trim();
                    userName=Request.QueryString["userName"].ToString().Trim();
                    // Any type other than "1", including an empty one, sets the ordinary purview.
                    if (purview == "1")
                    {
                        purview = "VIP管理员";
                    }
                    else
                    {
                        purview = "普通管理员";
                    }
                    if (objAdmin.UpdatePurview(purview, userName) > 0)
                    {
                        Response.Redirect("ManagerUser.aspx");
                    }
                }
            }
            // Reached when a parameter is missing or the update changes no row. After a successful
            // update, Response.Redirect has already ended the response.
            Response.Redirect("ManagerUser.aspx");
        }
    }
}
