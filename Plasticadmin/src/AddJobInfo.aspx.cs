/*
 * Backs an admin form for adding or editing a job posting, switched by the JobId value in the
 * query string. On first load, if JobId matches a record, Bind copies that record's fields into
 * the controls. On submit the fields are read back into a JobInfo and sent to UpdateByJobId or
 * InsertInfo. Line breaks in the description are stored as <br/> tags and turned back into CRLF
 * for editing.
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
using System.Data.SqlClient;
using System.Data.Sql;

namespace Plastic.admin
{
    public partial class AddJobInfo : System.Web.UI.Page
    {
        private JobInfoBLL objJob = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(5);</script>");
            objJob = new JobInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // Bind runs only when the id exists and a lookup with it returns at least one
                // record, so its [0] index always has an element.
                if (Request.QueryString["JobId"]!=null && objJob.QueryInfo("JobId", Request.QueryString["JobId"].ToString().Trim()).Count > 0)
                {
                    Bind();
                }
            }
        }
        private void Bind()
        {
            JobInfo jobInfo = objJob.QueryInfo("JobId", Request.QueryString["JobId"].ToString().Trim())[0];
            txtJobName.Text = jobInfo.JobName.ToString();
            txtNum.Text = jobInfo.JobNum.ToString();
            txtJobInfo.Text = jobInfo.JobInfomation.ToString().Replace("<br/>", "\r\n");
            txtAddress.Text = jobInfo.JobAddress.ToString();
            // The stored type text is compared with a fixed string containing two spaces; any
            // other value selects index 1, so only two job types are recognised.
            if (jobInfo.JobType.ToString().Trim() == "全  职")
            {
                drpJobType.SelectedIndex = 0;
            }
            else
            {
                drpJobType.SelectedIndex = 1;
            }

        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtJobName.Text=="")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "job", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('职位名称不能为空！',300,180,'提示');</script>");
            }
            else
            {
                JobInfo job = new JobInfo();
                job.JobName = txtJobName.Text.Trim();
                // Converts CRLF to <br/>, the reverse of the replacement in Bind, so the text
                // round-trips between edits.
                job.JobInfomation = txtJobInfo.Text.Trim().ToString().Replace("\r\n", "<br/>");
                // Convert.ToInt32 needs the count box to hold a whole number; an empty or
                // non-numeric box throws a FormatException.
                job.JobNum = Convert.ToInt32(txtNum.Text.Trim());
                job.JobAddress = txtAddress.Text.Trim();
                // Saved as the selected item's display text, which is the value Bind later
                // compares against.
                job.JobType = drpJobType.SelectedItem.Text.ToString();
                // Every save, edits included, stamps the current server date and time.
                job.JobDate = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
                // The presence of JobId alone decides update versus insert; the existence check
                // from Page_Load is not repeated here.
                if (Request.QueryString["JobId"] != null)
                {
                    job.JobId = Convert.ToInt32(Request.QueryString["JobId"]);
                    if (objJob.UpdateByJobId(job)>0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "jobupdateSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    if (objJob.InsertInfo(job)>0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "jobSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('招聘信息添加成功！',300,180,'提示','back()');</script>");
                    }
                }
            }
        }
        protected void btnRest_Click(object sender, EventArgs e)
        {
            Response.Redirect("AddJobInfo.aspx");
        }
    }
}
