/*
 * Shows one application, chosen by the ApplicationId query-string value, and lets an administrator
 * approve it. btnOK_Click marks the application as passed, reads it back, copies its company
 * details into a new distributor record and then deletes the application. Each step runs only when
 * the previous one reported more than zero affected rows, and the success alert needs all three
 * steps to succeed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Models;
using BLL;
namespace Plastic.admin
{
    public class ShowApplication : System.Web.UI.Page
    {
        protected Panel Panel1;
        protected DataList DataList1;
        protected Button btnOK;

        private ApplicationInfoBLL objApplication = null;
        private DistributorInfoBLL objDistributor = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "1", "<script>CreateInfo(4);</script>");
            objApplication = new ApplicationInfoBLL(Server.MapPath("../database/Admin.mdb"));
            objDistributor = new DistributorInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["ApplicationId"] != null)
                {
                    // Bound only on first load; on postback the DataList is restored from view
                    // state.
                    DataList1.DataSource = objApplication.QueryInfo("ApplicationId", Request.QueryString["ApplicationId"].ToString().Trim());
                    DataList1.DataBind();
                }
            }
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            if (Request.QueryString["ApplicationId"] != null)
            {
                //修改状态
                ApplicationInfo objApp = new ApplicationInfo();
                // Only ApplicationId and IsPass are set; the BLL decides what
                // UpdateByApplicationId writes for the other fields.
                objApp.ApplicationId = Convert.ToInt32(Request.QueryString["ApplicationId"]);
                objApp.IsPass = true;
                if (objApplication.UpdateByApplicationId(objApp) > 0)
                {
                    //把企业信息加入经销商表
                    objApp = null;
                    //工厂名称、地址、电话、传真、联系人
                    objApp = objApplication.QueryInfo("ApplicationId", Request.QueryString["ApplicationId"].ToString().Trim())[0];
                    DistributorInfo objDis = new DistributorInfo();
                    objDis.DistributorName = objApp.CompanyName;
                    objDis.DistributorPhone = objApp.Phone;
                    objDis.LinkMan = objApp.LinkMan;
                    objDis.DistributorAddress = objApp.Address;
                    objDis.Fax = objApp.FAX;
                    // The delete runs only after the distributor insert succeeds, so the
                    // application data is kept if the copy fails.
                    if (objDistributor.InsertInfo(objDis) > 0)
                    {
                        //删除此申请
                        if (objApplication.DeleteByApplicationId(Convert.ToInt32(Request.QueryString["ApplicationId"])) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "appSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('该申请已通过审核，企业的信息已加入经销商信息表！',300,180,'提示');</script>");
                        }
                    }
                }
            }
        }
    }
}
