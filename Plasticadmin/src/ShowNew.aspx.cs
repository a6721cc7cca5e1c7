/*
 * Shows one news item in a details view on the first load, looked up by NewId using the titleId
 * query value. Without that value the view stays unbound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;

namespace Plastic.admin
{
    public partial class ShowNew : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered as a startup script so CreateInfo runs after the page's elements have
            // been rendered.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "3", "<script>CreateInfo(1);</script>");

            NewInfoBLL objNew = new NewInfoBLL(Server.MapPath("../database/#%#.asa"));

            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["titleId"] != null)
                {
                    // The query-string key is titleId, but its value is matched against the NewId
                    // field.
                    this.DetailsView1.DataSource = objNew.QueryInfo("NewId", Request.QueryString["titleId"].ToString().Trim());
                    this.DetailsView1.DataBind();
                }
            }
        }
    }
}
