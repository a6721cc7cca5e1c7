/*
 * Admin page for adding a project record, or editing one, with an optional image. Page_Load
 * creates the data-access object on every request. On first load, Bind fills the name box and
 * stores the current image file name in ViewState when the ProjectId query value matches a record.
 * btnSubmit_Click checks the name, then inserts when the query has no ProjectId and updates that
 * id when it does. An uploaded file must pass an extension check and a size check before SaveImage
 * writes it under /ProjectImage and returns the file name to store.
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
using System.IO;
namespace Plastic.admin
{
    public partial class AddProject : System.Web.UI.Page
    {
        /// <summary>
        /// Created again in Page_Load on every request, so the event handlers depend on Page_Load
        /// having run first, which the page lifecycle guarantees.
        /// </summary>
        ProjectInfoBLL objProject = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on postbacks too, so the client-side CreateInfo call runs after every
            // render of this page.
            Page.ClientScript.RegisterStartupScript(GetType(), "Project", "<script>CreateInfo(0);</script>");
            objProject = new ProjectInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!Page.IsPostBack)
            {
                // Starts as an empty string rather than null, so the update path's
                // Convert.ToString yields an empty image name when Bind loaded no record.
                ViewState["projectImage"] = "";
                Bind();
            }
        }
        private void Bind()
        {
            // The record lookup runs before Convert.ToInt32, so an id that matches nothing leaves
            // the form blank and the page acts as an add form.
            if (Request.QueryString["ProjectId"] != null && objProject.QueryInfo("ProjectId", Request.QueryString["ProjectId"].Trim()).Count > 0)
            {
                int ProjectId = Convert.ToInt32(Request.QueryString["ProjectId"].Trim().ToString());
                txtName.Text = objProject.QueryInfo("ProjectId", ProjectId + "")[0].ProjectName.ToString();
                // The image name is kept in ViewState rather than in a control, so it survives the
                // postback when the admin saves an edit without choosing a new file.
                ViewState["projectImage"] = objProject.QueryInfo("ProjectId", ProjectId + "")[0].ProjectInfomation.ToString();
            }

        }
        /// <summary>
        /// 保存图片
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            string name = "";
            string path = Server.MapPath("/ProjectImage");
            // Path.GetFileName drops any directory part the browser sent, leaving only the name to
            // store.
            string fileName = Path.GetFileName(file.FileName.Trim());
            // When the name is already taken, a random number from 100 to 998 goes in front of the
            // extension, and new numbers are drawn until the name is free; for example photo.jpg
            // may become photo537.jpg.
            if (File.Exists(path + "//" + fileName))
            {
                string extension = Path.GetExtension(fileName);
                Random ran = new Random();
                int RandKey = ran.Next(100, 999);
                int dotIndex = fileName.LastIndexOf('.');
                string baseName = fileName.Substring(0, dotIndex);
                string newFileName = baseName + RandKey + extension;
                while (File.Exists(path + "//" + newFileName))
                {
                    // Reuses the same Random instance, so each retry draws a fresh number instead
                    // of repeating one.
                    newFileName = baseName + ran.Next(100, 999) + extension;
                }
                file.SaveAs(path + "//" + newFileName);
                name = newFileName;
            }
            else
            {
                // Same folder and separator as the collision branch, so both branches put files in
                // the same place.
                string mypath = Server.MapPath("/ProjectImage");
                string fullname = mypath + "//" + fileName;
                file.SaveAs(fullname);
                name = fileName;
            }
            // Only the bare file name is returned, and that is the value the record stores.
            return name;
        }
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Redirecting without a query string drops any ProjectId, so the page reloads as an
            // empty add form.
            Response.Redirect("AddProject.aspx");
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            ProjectInfo project = new ProjectInfo();
            // Stamped at submit time on both insert and update, using the server culture's short
            // date format.
            project.UploadDate = System.DateTime.Now.ToShortDateString();
            // An empty name stops the submit before any file is saved or record written.
            if (txtName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('工程名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                project.ProjectName = txtName.Text.Trim();
            }
            // The ProjectId in the query string picks insert or update. It is the same value Bind
            // used on first load.
            if (Request.QueryString["ProjectId"] == null)
            {
                if (FileUpload1.FileName == "")
                {
                    // With no file chosen, a new record gets an empty image name.
                    project.ProjectInfomation = "";
                    if (objProject.InsertInfo(project) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息添加成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    string imageExtension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());
                    // The extension is compared lower-cased against four image types. A file name
                    // with no extension yields an empty string and is rejected.
                    if (imageExtension.ToLower() != ".jpg" && imageExtension.ToLower() != ".png" && imageExtension.ToLower() != ".gif" && imageExtension.ToLower() != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        // Reached when the integer division ContentLength / 1024 is above 300. For
                        // example, 308,223 bytes gives 300 and passes, while 308,224 bytes gives
                        // 301 and lands here.
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }

                    else
                    {
                        // The file is written to disk before InsertInfo runs. The stored name is
                        // whatever SaveImage settled on, which may include the random number.
                        project.ProjectInfomation = SaveImage(FileUpload1);
                        if (objProject.InsertInfo(project) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息添加成功！',300,180,'提示','back()');</script>");
                        }
                    }
                }
            }
            else
            {
                // The id to update comes from the query string, not from anything kept in
                // ViewState.
                project.ProjectId = Convert.ToInt32(Request.QueryString["ProjectId"].Trim().ToString());
                if (FileUpload1.FileName == "")
                {
                    // Without a new upload, the update keeps the image name that Bind loaded on
                    // first view.
                    project.ProjectInfomation = Convert.ToString(ViewState["projectImage"]);
                    if (objProject.UpdateByProjectId(project) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    string imageExtension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());
                    if (imageExtension.ToLower() != ".jpg" && imageExtension.ToLower() != ".png" && imageExtension.ToLower() != ".gif" && imageExtension.ToLower() != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }

                    else
                    {
                        // A new upload replaces the stored image name; this code leaves the
                        // earlier file on disk alone.
                        project.ProjectInfomation = SaveImage(FileUpload1);
                        if (objProject.UpdateByProjectId(project) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('案例信息修改成功！',300,180,'提示','back()');</script>");
                        }
                    }
                }
            }
        }
    }
}
