/*
 * Backs an admin form that either adds a new honor record or edits an existing one, depending on
 * whether an HonorId value is present in the query string. On first load, Bind fills the title box
 * from the stored record and keeps the stored image file name in ViewState. That way, an edit
 * submitted without a new upload can write the same name back. On submit the title is required,
 * and an uploaded image must have one of four extensions and be at most 300 KB, measured in whole
 * kilobytes. SaveImage writes the image under /HonorImage and returns the file name that goes into
 * HonorContent.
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
    public partial class AddHonor : System.Web.UI.Page
    {
        /// <summary>
        /// Created afresh in Page_Load on every request, because a page instance lives for one
        /// request only; Bind and the click handlers all use it after that.
        /// </summary>
        private HonorInfoBLL objHonor = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Queues a call to the client-side CreateInfo function to run after the page loads, on
            // postbacks as well as the first load.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "honor", "<script>CreateInfo(0);</script>");
            // Server.MapPath resolves the relative database path against this page's folder, and
            // the resulting physical path is passed to the BLL constructor.
            objHonor = new HonorInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // Starts with an empty stored image name so that the edit branch of
                // btnSubmit_Click can call ToString on it even when Bind finds no record.
                this.ViewState["honorImage"] = "";
                Bind();
            }
        }

        /// <summary>
        /// Fills the form only when HonorId is given and a lookup with it returns at least one
        /// record. The record is then fetched again, once per field, using the id parsed to an int.
        /// </summary>
        private void Bind()
        {
            if (Request.QueryString["HonorId"] != null && objHonor.QueryInfo("HonorId", Request.QueryString["HonorId"].Trim()).Count > 0)
            {
                int honorId = Convert.ToInt32(Request.QueryString["HonorId"].Trim().ToString());
                txtName.Text = objHonor.QueryInfo("HonorId", honorId + "")[0].HonorTitle.ToString();
                // HonorContent holds the image file name that SaveImage returned when the record
                // was saved; keeping it in ViewState carries it across the postback to submit.
                this.ViewState["honorImage"] = objHonor.QueryInfo("HonorId", honorId + "")[0].HonorContent.ToString();
            }
        }
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Reloading the page without a query string resets it to an empty add form.
            Response.Redirect("AddHonor.aspx");
        }
        /// <summary>
        /// Saves the upload under the /HonorImage folder at the site root and returns the file name
        /// it used. If a file with that name already exists, a random number from 100 to 998 is
        /// inserted before the extension, and this repeats until the name is free; for example,
        /// logo.png becomes logo457.png. GetFileName keeps only the bare name from the client's
        /// file name.
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            string fileString = "";
            string folderPath = Server.MapPath("/HonorImage");
            string fileName = System.IO.Path.GetFileName(file.FileName);
            if (System.IO.File.Exists(folderPath + "//" + fileName))
            {
                string fileExtension = System.IO.Path.GetExtension(folderPath + "//" + fileName);
                Random random = new Random();
                int randomNum = random.Next(100, 999);
                // Relies on the name containing a dot; btnSubmit_Click calls this method only
                // after the extension check, which guarantees one.
                int dotIndex = fileName.LastIndexOf(".");
                string baseName = fileName.Substring(0, dotIndex);
                string newFileName = baseName + randomNum + fileExtension;
                while (System.IO.File.Exists(folderPath + "//" + newFileName))
                {
                    newFileName = baseName + random.Next(100, 999) + fileExtension;
                }
                file.SaveAs(folderPath + "//" + newFileName);
                fileString = newFileName;
            }
            else
            {
                string filepath = Server.MapPath("/HonorImage");
                string path = filepath + "//" + fileName.Trim();
                file.SaveAs(path);
                fileString = fileName;
            }
            return fileString;
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            HonorInfo info = new HonorInfo();
            // Set before validation; the value is today's server date in the server culture's
            // short date format.
            info.HonorDate = System.DateTime.Now.ToShortDateString();
            if (txtName.Text=="")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('荣誉名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                info.HonorTitle = txtName.Text.Trim();
            }
            // No HonorId in the query string means a new record is inserted; otherwise the record
            // with that id is updated.
            if (Request.QueryString["HonorId"] == null)
            {
                if (this.FileUpload1.FileName=="")
                {
                    // Without a file, the honor is stored with an empty image name.
                    info.HonorContent = "";
                    if (objHonor.InsertInfo(info) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息添加成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    string filetype = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());
                    // The comparison is case-insensitive through ToLower, and only .jpg, .png,
                    // .gif and .bmp pass.
                    if (filetype.ToLower() != ".jpg" && filetype.ToLower() != ".png" && filetype.ToLower() != ".gif" && filetype.ToLower() != ".bmp")
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        // Reached when the size in whole kilobytes exceeds 300. Because of integer
                        // division, anything up to 308,223 bytes gives at most 300 and passes,
                        // while 308,224 bytes gives 301 and is rejected.
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }
                    else
                    {
                        // Saving first yields the name actually written, which differs from the
                        // uploaded name after a rename, and that name is what HonorContent stores.
                        info.HonorContent = SaveImage(this.FileUpload1);
                        if (objHonor.InsertInfo(info) > 0)
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息添加成功！',300,180,'提示','back()');</script>");
                        }
                    }
                }
            }
            else
            {
                // In edit mode the id comes from the query string, not from a form field.
                info.HonorId = Convert.ToInt32(Request.QueryString["HonorId"].Trim().ToString());
                if (this.FileUpload1.FileName == "")
                {
                    // Keeps the existing image by writing back the name that Bind stored in
                    // ViewState.
                    info.HonorContent = this.ViewState["honorImage"].ToString();
                    if (objHonor.UpdateByHonorId(info) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    string filetype = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());
                    if (filetype.ToLower() != ".jpg" && filetype.ToLower() != ".png" && filetype.ToLower() != ".gif" && filetype.ToLower() != ".bmp")
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }
                    else
                    {
                        // A new upload replaces the stored name with the one SaveImage returns.
                        info.HonorContent = SaveImage(this.FileUpload1);
                        if (objHonor.UpdateByHonorId(info) > 0)
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息修改成功！',300,180,'提示','back()');</script>");
                        }
                    }
                }
            }
        }
    }
}
