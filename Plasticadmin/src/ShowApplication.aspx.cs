/*
 * Admin page that shows one distributor application by ApplicationId and approves it. On first
 * load the record is bound to a DataList. btnOK_Click marks the application as passed, reads the
 * full record back, copies its company fields into a new distributor and then deletes the
 * application. Each step runs only when the previous one returned a positive count, so a failed
 * step stops the rest of the chain.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using Models;
namespace Plastic.admin
{
    public partial class ShowApplication : System.Web.UI.Page
    {  
        ApplicationInfoBLL objApplication = null;
        DistributorInfoBLL objDistributor = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(4);</script>");
            objApplication = new ApplicationInfoBLL(Server.MapPath("../database/#%#.asa"));
            objDistributor = new DistributorInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["ApplicationId"] != null)
                {
                    // Binds the query result list. With no ApplicationId in the query string,
                    // nothing is bound.
                    DataList1.DataSource = objApplication.QueryInfo("ApplicationId", Request.QueryString["ApplicationId"].ToString().Trim());
                    DataList1.DataBind();
                }
            }
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["ApplicationId"]!=null)
            {
                ApplicationInfo application = new ApplicationInfo();
                // Only ApplicationId and IsPass are set on the object passed to the update.
                application.ApplicationId = Convert.ToInt32(Request.QueryString["ApplicationId"]);
                application.IsPass = true;
                if (objApplication.UpdateByApplicationId(application) > 0)
                {
                    application = null;

                    // Queries again because the update object held only the id and the pass flag,
                    // not the company details.
                    application = objApplication.QueryInfo("ApplicationId", Request.QueryString["ApplicationId"].ToString().Trim())[0];
               
                    // Only the five fields set below are carried into the new distributor record.
                    DistributorInfo distributor = new DistributorInfo();
                    distributor.DistributorName = application.CompanyName;
                    distributor.DistributorPhone = application.Phone;
                    distributor.LinkMan = application.LinkMan;
                    distributor.DistributorAddress = application.Address;
                    distributor.Fax = application.FAX;
                    if (objDistributor.InsertInfo(distributor)>0)
                    {
                        // The application is deleted only after the distributor insert succeeds,
                        // so it stays in place if the insert returns 0.
                        if (objApplication.DeleteByApplicationId(Convert.ToInt32(Request.QueryString["ApplicationId"])) > 0)
                        {
                            // The alert appears only when the update, insert and delete all report
                            // success.
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "appSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('该申请已通过审核，企业的信息已加入经销商信息表！',300,180,'提示');</script>");
                        }
                    }
                }
            }
        }
    }
}
