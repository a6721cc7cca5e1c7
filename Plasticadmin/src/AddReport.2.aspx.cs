/*
 * Adds a report record, or edits the one named by the ReportId query string, with a name and one
 * optional image. Bind preloads the name and keeps the stored image name in ViewState.
 * btnSubmit_Click checks the name, then checks the type and size of any chosen file, saves it
 * through SaveImage under /ReporImage, and inserts or updates the record. When editing without a
 * new file, the ViewState image name is written back unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Models;

namespace Plastic.admin
{
    public partial class AddReport : System.Web.UI.Page
    {
        /// <summary>
        /// Report data access object, rebuilt on every request in Page_Load before any click
        /// handler uses it.
        /// </summary>
        ReporInfoBLL objReport = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(0);</script>");
            objReport = new ReporInfoBLL(Server.MapPath("../database/Admin.mdb"));
            if (!Page.IsPostBack)
            {
                // Empty default so the update path can read the key even when no record was
                // loaded.
                ViewState["reporImage"] = "";
                Bind();
            }
        }

        private void Bind()
        {
            // The form is filled only for an id that matches a record.
            if (Request.QueryString["ReportId"] != null && objReport.QueryInfo("ReportId", Request.QueryString["ReportId"].ToString().Trim()).Count > 0)
            {
                ReporInfo model = objReport.QueryInfo("ReportId", Request.QueryString["ReportId"].ToString().Trim())[0];
                txtName.Text = model.ReportName.ToString();
                // Stored trimmed, and reused by btnSubmit_Click when no new file is chosen.
                ViewState["reporImage"] = model.ReportImage.ToString().Trim();
            }
        }

        /// <summary>
        /// Uses the same name handling as the distributor page but targets /ReporImage. A taken
        /// name such as scan.jpg becomes something like scan412.jpg, with suffixes from 100 to 998
        /// drawn until the name is free. The returned bare name goes into ReportImage.
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            string fileName = "";
            string path = Server.MapPath("/ReporImage");

            if (System.IO.File.Exists(path + "//" + file.FileName))
            {
                string extName = System.IO.Path.GetExtension(path + "//" + file.FileName);
                Random random = new Random();
                int num = random.Next(100, 999);

                int dotIndex = file.FileName.LastIndexOf(".");
                string baseName = file.FileName.Substring(0, dotIndex);
                string newName = baseName + num + extName;
                while (System.IO.File.Exists(path + "//" + newName))
                {
                    newName = baseName + random.Next(100, 999) + extName;
                }

                file.SaveAs(path + "//" + newName);

                fileName = newName;
            }
            else
            {
                string folderPath = Server.MapPath("/ReporImage");
                string filePath = folderPath + "//" + file.FileName.ToString().Trim();
                file.SaveAs(filePath);
                fileName = file.FileName.ToString();
            }
            return fileName;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            ReporInfo model = new ReporInfo();
            string extension;
            // The name is checked here rather than through page validators. An empty box shows an
            // alert and returns before any file or database work.
            if (txtName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('质检报告的名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                model.ReportName = txtName.Text.Trim();
            }
            // No ReportId, so a new record is inserted.
            if (Request.QueryString["ReportId"] == null)
            {
                if (FileUpload1.FileName == "")
                {
                    model.ReportImage = "";
                    if (objReport.InsertInfo(model) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息添加成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    // The file name is trimmed before its extension is taken and lower-cased.
                    extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else
                    {
                        // Integer division means files of up to 308,223 bytes give 300 and are
                        // accepted.
                        if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        }
                        else
                        {
                            // The file is written before the insert, and the possibly renamed name
                            // is stored.
                            model.ReportImage = SaveImage(FileUpload1);
                            if (objReport.InsertInfo(model) > 0)
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息添加成功！',300,180,'提示','back()');</script>");
                            }
                        }
                    }
                }
            }
            else
            {
                // Update path. A non-numeric ReportId makes Convert.ToInt32 throw FormatException.
                model.ReportId = Convert.ToInt32(Request.QueryString["ReportId"]);
                if (FileUpload1.FileName == "")
                {
                    // With no new file, the image name from ViewState is kept.
                    model.ReportImage = this.ViewState["reporImage"].ToString();
                    if (objReport.UpdateByReportId(model) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    if (extension != ".jpg" && (extension != ".png" && (extension != ".gif") && extension != ".bmp"))
                    {
                        // Rejection alerts in this branch use their own script keys, while the
                        // update success alert reuses key 40 from the insert path.
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else
                    {
                        if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        }
                        else
                        {
                            model.ReportImage = SaveImage(FileUpload1);
                            if (objReport.UpdateByReportId(model) > 0)
                            {
                                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息修改成功！',300,180,'提示','back()');</script>");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads without ReportId, giving an empty add form.
        /// </summary>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            Response.Redirect("AddReport.aspx");
        }
    }
}
