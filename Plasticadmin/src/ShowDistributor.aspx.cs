/*
 * Shows a single distributor record in a DetailsView. The record is looked up on first load using
 * the DistributorId value from the query string, and the view stays empty when that value is
 * absent. The BLL is created locally in Page_Load because nothing else on the page uses it.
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
    public partial class ShowDistributor : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(4);</script>");
            DistributorInfoBLL objDistributor = new DistributorInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["DistributorId"] != null)
                {
                    // The trimmed id string is passed to QueryInfo unchanged, and the returned
                    // list becomes the DetailsView's data source.
                    DetailsView1.DataSource = objDistributor.QueryInfo("DistributorId", Request.QueryString["DistributorId"].ToString().Trim());
                    DetailsView1.DataBind();
                }
            }
        }
    }
}
