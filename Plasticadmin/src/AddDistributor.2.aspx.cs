/*
 * Adds a new distributor record or edits an existing one, depending on whether the query string
 * carries DistributorId. On first load Bind fills the text boxes from the stored record and keeps
 * the two stored image file names in ViewState. On submit, btnSubmit_Click builds a
 * DistributorInfo from the form and either inserts it or updates the record with that id.
 * FileUpload1 feeds DelegationImage and FileUpload2 feeds DistributorImage; each chosen file is
 * checked for type and size, and SaveImage writes it under /distributorImage only after every
 * chosen file has passed. When editing, an image slot left empty keeps the name saved in
 * ViewState.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class AddDistributor : System.Web.UI.Page
    {
        /// <summary>
        /// Data access object for distributors, created again in every Page_Load, so the click
        /// handlers that run later in the same request can use it.
        /// </summary>
        DistributorInfoBLL objDistributor = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Calls the client-side CreateInfo(4) on every request, postbacks included, because it
            // is registered before the IsPostBack check.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(4);</script>");
            // Server.MapPath resolves the Access database file one folder above this page.
            objDistributor = new DistributorInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                // Both image keys start as empty strings so the edit path of btnSubmit_Click can
                // call ToString on them even when Bind finds no record; Bind overwrites them when
                // it does find one.
                ViewState["distributorImage"] = "";
                ViewState["delegationImage"] = "";
                Bind();
            }
        }

        private void Bind()
        {
            // Fills the form only when the id is present and matches at least one record. An
            // unknown id leaves the form blank, but btnSubmit_Click still takes the update path
            // because the id is in the query string.
            if (Request.QueryString["DistributorId"] != null && objDistributor.QueryInfo("DistributorId", Request.QueryString["DistributorId"].ToString().Trim()).Count > 0)
            {
                // Takes the first match, using the same trimmed id as the check above.
                DistributorInfo model = objDistributor.QueryInfo("DistributorId", Request.QueryString["DistributorId"].ToString().Trim())[0];
                txtName.Text = model.DistributorName.ToString();
                txtPhone.Text = model.DistributorPhone.ToString();
                txtLinkMan.Text = model.LinkMan.ToString();
                txtFax.Text = model.Fax.ToString();
                txtArea.Text = model.Area.ToString();
                txtAddress.Text = model.DistributorAddress.ToString();
                // The stored image names are kept only in ViewState, not in any control, so they
                // survive the postback to btnSubmit_Click and are reused when no new file is
                // chosen.
                ViewState["distributorImage"] = model.DistributorImage.ToString();
                ViewState["delegationImage"] = model.DelegationImage.ToString();
            }
        }

        /// <summary>
        /// Writes an uploaded file into the site-root /distributorImage folder and returns the bare
        /// file name that the record stores. A free name is kept as is. A taken name gets a random
        /// number inserted before the extension, and new numbers are drawn until the name is
        /// unused, so an existing logo.png might lead to logo537.png.
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            string fileName = "";
            string path = Server.MapPath("/distributorImage");

            if (System.IO.File.Exists(path + "//" + file.FileName))
            {
                // The extension is taken with its dot, for example ".png", and the random number
                // goes between the base name and the extension.
                string extName = System.IO.Path.GetExtension(path + "//" + file.FileName);
                Random random = new Random();
                // Random.Next excludes its upper bound, so the suffix is always a three-digit
                // number from 100 to 998.
                int num = random.Next(100, 999);

                int dotIndex = file.FileName.LastIndexOf(".");
                string baseName = file.FileName.Substring(0, dotIndex);
                string newName = baseName + num + extName;
                // Keeps drawing numbers until the candidate is unused, so an existing upload is
                // not overwritten on this path.
                while (System.IO.File.Exists(path + "//" + newName))
                {
                    newName = baseName + random.Next(100, 999) + extName;
                }

                file.SaveAs(path + "//" + newName);

                fileName = newName;
            }
            else
            {
                // No file of that name exists, so the file is saved under the name the browser
                // sent, trimmed for the path.
                string folderPath = Server.MapPath("/distributorImage");
                string filePath = folderPath + "//" + file.FileName.ToString().Trim();
                file.SaveAs(filePath);
                fileName = file.FileName.ToString();
            }
            return fileName;
        }

        /// <summary>
        /// Runs only when the page validators pass. The branches form a grid: no DistributorId
        /// means insert, otherwise update, and each of these splits into the four combinations of
        /// empty or chosen FileUpload1 and FileUpload2. A rejected file shows an alert and stops
        /// before anything is saved or written to the database. A database call returning zero or
        /// less shows no message.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string extension;
            if (Page.IsValid)
            {
                // The text fields are copied for both insert and update; only the name is trimmed.
                DistributorInfo model = new DistributorInfo();
                model.DistributorName = txtName.Text.ToString().Trim();
                model.DistributorPhone = txtPhone.Text.ToString();
                model.DistributorAddress = txtAddress.Text.ToString();
                model.Area = txtArea.Text.ToString();
                model.Fax = txtFax.Text.ToString();
                model.LinkMan = txtLinkMan.Text.ToString();
                // Insert path, taken when the query string has no id.
                if (Request.QueryString["DistributorId"] == null)
                {
                    // An empty FileName means no file was chosen in that control.
                    if (FileUpload1.FileName == "")
                    {
                        model.DelegationImage = "";
                        if (FileUpload2.FileName == "")
                        {
                            model.DistributorImage = "";
                            // Inserts with neither image, so both names are stored as empty
                            // strings.
                            if (objDistributor.InsertInfo(model) > 0)
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                            }
                        }
                        else
                        {
                            // The extension is lower-cased so that .JPG and .jpg are treated
                            // alike.
                            extension = System.IO.Path.GetExtension(FileUpload2.FileName).ToLower();
                            // Accepts only .jpg, .png, .gif and .bmp; anything else, including a
                            // name with no extension, shows the type alert.
                            if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                            }
                            else
                            {
                                // Integer division by 1024 truncates. For example, 307,200 bytes
                                // gives 300 and passes, while 308,224 bytes gives 301 and is
                                // refused.
                                if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                {
                                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                }
                                else
                                {
                                    // The file is saved before the insert, and the returned name,
                                    // possibly renamed, is what the record stores.
                                    model.DistributorImage = SaveImage(FileUpload2);
                                    if (objDistributor.InsertInfo(model) > 0)
                                    {
                                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        extension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                        if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                        {
                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        }
                        else
                        {
                            if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                            }
                            else
                            {
                                // FileUpload1 has passed its checks; this test decides whether
                                // FileUpload2 also needs checking.
                                if (FileUpload2.FileName == "")
                                {
                                    model.DelegationImage = SaveImage(FileUpload1);
                                    model.DistributorImage = "";
                                    if (objDistributor.InsertInfo(model) > 0)
                                    {
                                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                    }
                                }
                                else
                                {
                                    extension = System.IO.Path.GetExtension(FileUpload2.FileName).ToLower();
                                    if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                                    {
                                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                                    }
                                    else
                                    {
                                        if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                        {
                                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                        }
                                        else
                                        {
                                            // Both files are saved only after both have passed
                                            // their checks, so a rejected second image means
                                            // nothing is written to disk.
                                            model.DelegationImage = SaveImage(FileUpload1);
                                            model.DistributorImage = SaveImage(FileUpload2);
                                            if (objDistributor.InsertInfo(model) > 0)
                                            {
                                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                }
                else
                {
                    // Update path. Convert.ToInt32 throws FormatException if the id in the query
                    // string is not a number.
                    model.DistributorId = Convert.ToInt32(Request.QueryString["DistributorId"].ToString());
                    if (FileUpload1.FileName == "")
                    {
                        // With no new delegation image, the name that Bind stored in ViewState on
                        // first load is kept.
                        model.DelegationImage = this.ViewState["delegationImage"].ToString();
                        if (FileUpload2.FileName == "")
                        {
                            model.DistributorImage = this.ViewState["distributorImage"].ToString();
                            // Neither image changed, so only the text fields and the previous
                            // image names are written back.
                            if (objDistributor.UpdateByDistributorId(model) > 0)
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                            }
                        }
                        else
                        {
                            extension = System.IO.Path.GetExtension(FileUpload2.FileName).ToLower();
                            if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                            }
                            else
                            {
                                if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                {
                                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                }
                                else
                                {
                                    // The new distributor image name replaces the stored one,
                                    // while the delegation image keeps its ViewState value.
                                    model.DistributorImage = SaveImage(FileUpload2);
                                    if (objDistributor.UpdateByDistributorId(model) > 0)
                                    {
                                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        extension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                        if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                        {
                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        }
                        else
                        {
                            if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                            }
                            else
                            {
                                if (FileUpload2.FileName == "")
                                {
                                    model.DelegationImage = SaveImage(FileUpload1);
                                    // Only the delegation image was replaced; the distributor
                                    // image keeps its earlier name from ViewState.
                                    model.DistributorImage = this.ViewState["distributorImage"].ToString();
                                    if (objDistributor.UpdateByDistributorId(model) > 0)
                                    {
                                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                    }
                                }
                                else
                                {
                                    extension = System.IO.Path.GetExtension(FileUpload2.FileName).ToLower();
                                    if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                                    {
                                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                                    }
                                    else
                                    {
                                        if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                        {
                                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                        }
                                        else
                                        {
                                            // As on the insert path, both saves wait until both
                                            // files have passed.
                                            model.DelegationImage = SaveImage(FileUpload1);
                                            model.DistributorImage = SaveImage(FileUpload2);
                                            if (objDistributor.UpdateByDistributorId(model) > 0)
                                            {
                                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redirects without the query string, so an edit session comes back as a blank form for a
        /// new distributor.
        /// </summary>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            Response.Redirect("AddDistributor.aspx");
        }
    }
}
