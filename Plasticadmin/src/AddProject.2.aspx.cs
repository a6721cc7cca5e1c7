/*
 * Adds or edits a project record with an optional image, and switches to edit mode whenever a
 * ProjectId query-string value is present. On the first request Bind loads the existing name into
 * txtName and keeps the stored image filename in ViewState, so an edit without a new upload can
 * write that filename back. btnSubmit_Click validates the name, then the image's extension and
 * size, saves the file through SaveImage and passes the returned filename to InsertInfo or
 * UpdateByProjectId. Results reach the browser through ymPrompt alert scripts registered on the
 * page.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL;
using Models;
namespace Plastic.admin
{
    public class AddProject : System.Web.UI.Page
    {
        protected TextBox txtName;
        protected FileUpload FileUpload1;
        protected Button btnSubmit;
        protected Button btnRest;

        /// <summary>
        /// Rebuilt in Page_Load on every request, because a page instance does not survive between
        /// requests; the event handlers depend on Page_Load having run first.
        /// </summary>
        private ProjectInfoBLL objProject = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so the CreateInfo(0) call runs each
            // time the page renders.
            Page.ClientScript.RegisterStartupScript(GetType(), "Project", "<script>CreateInfo(0);</script>");
            objProject = new ProjectInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                // Starts as an empty string, so an add, or an edit whose project is not found,
                // stores an empty image value.
                ViewState["projectImage"] = "";
                Bind();
            }
        }
        private void Bind()
        {
            // The fields are filled only when the query finds at least one project with this id;
            // otherwise txtName stays empty and ViewState keeps the empty image name.
            if (Request.QueryString["ProjectId"] != null && objProject.QueryInfo("ProjectId", Request.QueryString["ProjectId"].Trim()).Count > 0)
            {
                int id = Convert.ToInt32(Request.QueryString["ProjectId"].Trim().ToString());
                txtName.Text = objProject.QueryInfo("ProjectId", id + "")[0].ProjectName.ToString();
                // Kept in ViewState because the edit branch of btnSubmit_Click needs the old
                // filename on a postback, when Bind does not run.
                ViewState["projectImage"] = objProject.QueryInfo("ProjectId", id + "")[0].ProjectInfomation.ToString();
            }
        }
        /// <summary>
        /// Writes the upload into the ProjectImage folder and returns only the filename, which
        /// callers store in ProjectInfomation. A clash with an existing file is resolved by putting
        /// a random number from 100 to 998 before the extension, e.g. logo.png becomes logo537.png,
        /// and retrying until the name is free. Substring needs the name to contain a dot, which
        /// the callers' extension check ensures.
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            String filename = "";
            String path = Server.MapPath("/ProjectImage");
            if (File.Exists(path + "//" + file.FileName))
            {
                String extension = Path.GetExtension(path + "//" + file.FileName);
                Random random = new Random();
                int randomNum = random.Next(100, 999);
                int index = file.FileName.LastIndexOf(".");
                String baseName = file.FileName.Substring(0, index);
                String newFilename = baseName + randomNum + extension;
                // Random.Next excludes its upper bound, so there are at most 899 suffixes per base
                // name; the loop keeps drawing until it finds an unused one.
                while (File.Exists(path + "//" + newFilename))
                {
                    newFilename = baseName + random.Next(100, 999) + extension;
                }
                file.SaveAs(path + "//" + newFilename);
                filename = newFilename;
            }
            else
            {
                string folderPath = Server.MapPath("/ProjectImage");
                string filePath = folderPath + "//" + file.FileName.ToString().Trim();
                file.SaveAs(filePath);
                filename = file.FileName.ToString();
            }
            return filename;
        }
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Redirecting without the query string drops any ProjectId, so the form returns to add
            // mode with empty fields.
            Response.Redirect("AddProject.aspx");
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //新建ProjectInfo对象，并赋值
            ProjectInfo objPro = new ProjectInfo();
            // Set on both add and edit, so an edit also refreshes the upload date; the format
            // follows the server's current culture.
            objPro.UploadDate = DateTime.Now.ToShortDateString();
            // Compares the untrimmed text; on failure the alert is queued and nothing is saved.
            if (txtName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('工程名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                objPro.ProjectName = txtName.Text.Trim();
            }
            //如果为添加
            if (Request.QueryString["ProjectId"] == null)
            {
                if (FileUpload1.FileName == "")
                {                   
                    objPro.ProjectInfomation = "";

                    if (objProject.InsertInfo(objPro) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息添加成功！',300,180,'提示','back()');</script>");
                    }
                    return;
                }
                else
                {
                    //得到上传文件的后缀是否满足要求
                    string extension = Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    // The ToLower call above makes this comparison case-insensitive, so .JPG
                    // passes just as .jpg does.
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;
                    }
                    // Integer division truncates, so sizes up to 308,223 bytes (301 × 1024 − 1)
                    // give 300 and pass, while 308,224 bytes gives 301 and is rejected.
                    if ((FileUpload1.PostedFile.ContentLength / 1024) > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }
                    // Saving first yields the final, possibly renamed, filename, which the record
                    // must hold before InsertInfo runs.
                    objPro.ProjectInfomation = SaveImage(FileUpload1); 
                    if (objProject.InsertInfo(objPro) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息添加成功！',300,180,'提示','back()');</script>");
                    }
                    return;
                }
            }
            //如果为修改
            else
            {
                // The id is parsed again from the query string because Bind's local value is gone
                // on postback; a non-numeric value makes Convert.ToInt32 throw.
                objPro.ProjectId = Convert.ToInt32(Request.QueryString["ProjectId"].Trim().ToString());
                if (FileUpload1.FileName == "")
                {
                    //没修改图片，则继续使用原来路径
                    objPro.ProjectInfomation = Convert.ToString(ViewState["projectImage"]);
                    if (objProject.UpdateByProjectId(objPro) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息修改成功！',300,180,'提示','back()');</script>");
                    }
                    return;
                }
                else
                {
                    //得到上传文件的后缀是否满足要求
                    string extension = Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;
                    }
                    if ((FileUpload1.PostedFile.ContentLength / 1024) > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }
                    objPro.ProjectInfomation = SaveImage(FileUpload1);                 
                    if (objProject.UpdateByProjectId(objPro) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息修改成功！',300,180,'提示','back()');</script>");
                    }
                    return;
                }
            }
        }
    }
}
