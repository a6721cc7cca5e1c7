/*
 * Adds a new honor record or edits an existing one, with an optional image. Page_Load creates an
 * HonorInfoBLL over the Access database on every request. On first load, Bind fills the name box
 * and keeps the stored image name in ViewState, but only when the HonorId query value matches a
 * record. btnSubmit_Click checks the name and then either inserts (no HonorId) or updates by id.
 * An uploaded file must pass extension and size checks and is stored by SaveImage, whose returned
 * file name goes into HonorContent; an edit without an upload writes back the ViewState name
 * instead.
 */
using System;
using Models;
using BLL;
using Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Plastic.admin
{
    public class AddHonor : System.Web.UI.Page
    {
        protected TextBox txtName;
        protected FileUpload FileUpload1;
        protected Button btnSubmit;
        protected Button btnRest;

        private HonorInfoBLL objHonor = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request, postbacks included, so the client-side CreateInfo(0)
            // call is emitted with each render.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "honor", "<script>CreateInfo(0);</script>");
            // The BLL is rebuilt on each request because a page instance does not survive between
            // postbacks; the database path resolves relative to this page's folder.
            objHonor = new HonorInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                // Seeded so that the edit branch of btnSubmit_Click always has a value to call
                // ToString on, even when Bind finds no record.
                ViewState["honorImage"] = "";
                Bind();
            }
        }
        #region 绑定数据
        private void Bind()
        {
            // The form is filled only if the query returns at least one record; for an unknown id
            // the page stays in its empty add-style state.
            if (Request.QueryString["HonorId"] != null && objHonor.QueryInfo("HonorId", Request.QueryString["HonorId"].Trim()).Count > 0)
            {
                int id = Convert.ToInt32(Request.QueryString["HonorId"].Trim().ToString());

                // The same query runs once per field, and only the first match is used.
                txtName.Text = objHonor.QueryInfo("HonorId", id + "")[0].HonorTitle.ToString();
                // HonorContent holds the stored image file name; keeping it in ViewState lets an
                // edit without a new upload write the same name back.
                ViewState["honorImage"] = objHonor.QueryInfo("HonorId", id + "")[0].HonorContent.ToString();
  
            }

        }
        #endregion
        #region 重置
        /// <summary>
        /// Redirecting without the query string reopens the page in add mode with empty fields,
        /// even when called from an edit.
        /// </summary>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            //清除页面所有的表单元素数据
            Response.Redirect("AddHonor.aspx");
        }
        #endregion
        #region 图片存储
        /// <summary>
        /// Saves the upload into the HonorImage folder and returns the file name to store. If that
        /// name is taken, it adds a random three-digit number before the extension and retries
        /// until the name is free; for example, an existing "cup.jpg" can become "cup457.jpg".
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            string strImage = "";
            //physicalPath =横照片存储物理路径
            string physicalPath = Server.MapPath("/HonorImage");
            // GetFileName removes any directory part that the client sent along with the name.
            string fileName = System.IO.Path.GetFileName(file.FileName.Trim());
            //获取文件名称，判断是否存在
            if (System.IO.File.Exists(physicalPath + "//" + fileName))
            {
                //获取文件类型
                string extension = System.IO.Path.GetExtension(physicalPath + "//" + fileName);

                //声名一个随机数
                Random random = new Random(); int randomNum = random.Next(100, 999);

                //截取上传照片的名称
                int dotIndex = fileName.LastIndexOf(".");
                // LastIndexOf takes the last dot, so for "a.b.png" the base is "a.b" and the
                // extension ".png".
                string baseName = fileName.Substring(0, dotIndex);
                //重命名文件名称
                string newName = baseName + randomNum + extension;
                // Random.Next(100, 999) yields 100 to 998, and the loop keeps drawing until no
                // file with that name exists.
                while (System.IO.File.Exists(physicalPath + "//" + newName))
                {
                    newName = baseName + random.Next(100, 999) + extension;
                }
                //文件存储新路径+文件名称
                file.SaveAs(physicalPath + "//" + newName);
                //新文件名称存储到数据库字段中
                strImage = newName;

            }
            else
            {

                // This is the same folder as in the rename branch, so both branches write to one
                // directory.
                string folderPath = Server.MapPath("/HonorImage");//存储路径
                string filePath = folderPath + "//" + fileName;//照片文件路径
                file.SaveAs(filePath);//照片另存儲
                strImage = fileName;//将名称写入数据中   
            }
            return strImage;
        }
        #endregion
        #region 提交图片判断信息
        /// <summary>
        /// The name is validated first, and then the presence of HonorId decides between insert and
        /// update. Any failed check registers an alert and returns before anything is saved.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            HonorInfo info = new HonorInfo();
            // The date is stored as a short date string in the server's culture.
            info.HonorDate = DateTime.Now.ToShortDateString();
            string extension; //返回文件类型名称

            #region
            if (txtName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('荣誉名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                info.HonorTitle = txtName.Text.Trim();
            }
            // A missing HonorId means add mode.
            if (Request.QueryString["HonorId"] == null)
            {
                if (FileUpload1.FileName != "")
                {
                    // The extension is lower-cased, so ".JPG" passes the same check as ".jpg".
                    extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;
                    }
                    // Integer division drops the remainder. 308,223 bytes gives 300 and is
                    // accepted; 308,224 bytes gives 301 and is rejected.
                    if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }
                    // The file is written to disk only after both checks have passed.
                    info.HonorContent = SaveImage(FileUpload1);
                   
                }
                else {
                    // Adding without an upload stores an empty image name.
                    info.HonorContent = "";
                }

                // The success alert, whose callback runs back(), is shown only when InsertInfo
                // returns a positive count; otherwise no message appears.
                if (objHonor.InsertInfo(info) > 0)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "addHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息添加成功！',300,180,'提示','back()');</script>");

                } 

            }
            else
            {
                // The id is read again from the query string, which stays on the URL across
                // postbacks.
                info.HonorId = Convert.ToInt32(Request.QueryString["HonorId"].Trim().ToString());

                if (FileUpload1.FileName != "")
                {
                    extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;

                    }
                    if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }
                    // A new upload replaces the stored image name.
                    info.HonorContent = SaveImage(FileUpload1);

                    if (objHonor.UpdateByHonorId(info) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息修改成功！',300,180,'提示','back()');</script>");
                    }

                }
                else
                {
                    // Writes back the image name that Bind captured on first load.
                    info.HonorContent = ViewState["honorImage"].ToString();
                    if (objHonor.UpdateByHonorId(info) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "updateHonorSuccess", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('荣誉信息修改成功！',300,180,'提示','back()');</script>");

                    } 

                }
            }
            #endregion
        }
        #endregion
    }
}
