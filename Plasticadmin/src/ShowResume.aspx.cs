/*
 * Shows a single resume in a DetailsView, found by the ResumeId value in the query string. On
 * first load it calls UpdateState with that id before looking up and binding the record; postbacks
 * do neither.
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
using Models;


namespace Plastic.admin
{
    public partial class ShowResume : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            ResumeInfoBLL objResume = new ResumeInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["ResumeId"] != null)
                {
                    // Runs before the lookup and only on first load, so reloading the page calls
                    // it again while a postback does not.
                    objResume.UpdateState(Request.QueryString["ResumeId"].ToString().Trim());
                    DetailsView1.DataSource = objResume.QueryInfo("ResumeId", Request.QueryString["ResumeId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
