/*
 * Adds or edits a job posting. Page_Load creates a JobInfoBLL, and on first load, if the JobId
 * query value matches a record, Bind copies that record into the form. btnSubmit_Click builds a
 * JobInfo from the form, then updates it when JobId is present and inserts it otherwise. Line
 * breaks are stored as "<br/>" and turned back into CRLF for editing, so each side undoes the
 * other.
 */
using System;
using BLL;
using Models;
using Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Plastic.admin
{
    public class AddJobInfo : System.Web.UI.Page
    {
        protected TextBox txtJobName;
        protected DropDownList drpJobType;
        protected TextBox txtNum;
        protected TextBox txtAddress;
        protected TextBox txtJobInfo;
        protected Button btnSubmit;
        protected Button btnRest;

        private JobInfoBLL objJob = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            objJob = new JobInfoBLL(Server.MapPath("../database/Admin.mdb"));

            if (!IsPostBack)
            {
                if (Request.QueryString["JobId"] != null && objJob.QueryInfo("JobId", Request.QueryString["JobId"].ToString().Trim()).Count > 0)
                {
                    //页面绑定信息
                    Bind();
                }
            }
        }
        #region 绑定数据
        private void Bind()
        {
            JobInfo info = objJob.QueryInfo("JobId", Request.QueryString["JobId"].ToString().Trim())[0];
            txtJobName.Text = info.JobName.ToString();
            txtNum.Text = info.JobNum.ToString();
            // Reverses the CRLF-to-"<br/>" conversion done in btnSubmit_Click, so the text box
            // shows the original line breaks.
            txtJobInfo.Text = info.JobInfomation.ToString().Replace("<br/>", "\r\n");
            txtAddress.Text = info.JobAddress.ToString();

            // Only this exact stored text, with its two inner spaces, selects the first item; any
            // other value selects the second. The dropdown order must therefore match these texts.
            if (info.JobType.ToString().Trim() == "全  职")
            {
                drpJobType.SelectedIndex = 0;
            }
            else
            {
                drpJobType.SelectedIndex = 1;
            }
        }
        #endregion

        #region
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            #region 添加和修改岗位信息
            if (txtJobName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "job", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('职位名称不能为空！',300,180,'提示');</script>");
                return;
            }
            JobInfo info = new JobInfo();
            info.JobName = txtJobName.Text.Trim();
            info.JobInfomation = txtJobInfo.Text.Trim().ToString().Replace("\r\n", "<br/>");
            // A count that is empty or not numeric makes Convert.ToInt32 throw a FormatException.
            info.JobNum = Convert.ToInt32(txtNum.Text.Trim());
            info.JobAddress = txtAddress.Text.Trim();
            // The item's display text is stored, and Bind later compares against that text.
            info.JobType = drpJobType.SelectedItem.Text.ToString();
            // The date and short time are formatted in the server's culture and joined with a
            // space.
            info.JobDate = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            // The presence of JobId in the query string selects update; its absence selects
            // insert.
            if (Request.QueryString["JobId"] != null)
            {
                info.JobId = Convert.ToInt32(Request.QueryString["JobId"]);
                if (objJob.UpdateByJobId(info) > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "jobupdateSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘信息修改成功！',300,180,'提示','back()');</script>");

                }
            }
            else
            {
                if (objJob.InsertInfo(info) > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "jobSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘信息添加成功！',300,180,'提示','back()');</script>");

                }


            }
         #endregion
        }
        #endregion

        #region 重置
        /// <summary>
        /// Redirecting without JobId reopens the page as an empty add form.
        /// </summary>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            //清除页面所有的表单元素数据
            Response.Redirect("AddJobInfo.aspx");
        }
        #endregion
    }
}
