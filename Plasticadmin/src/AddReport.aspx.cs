/*
 * Adds or edits a quality-report record made of one name and one optional picture, using edit mode
 * when the query string carries ReportId. Page_Load rebuilds the business object on every request.
 * On the first request it seeds ViewState["reporImage"] and calls Bind, which fills the name box
 * and that slot from the stored record. btnSubmit_Click checks the name, then the picture's
 * extension and size, saves an accepted picture through SaveImage, and inserts or updates. An edit
 * without a new picture writes back the name kept in ViewState.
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
        //声明业务逻辑类对象
        BLL.ReporInfoBLL objReport = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册客户端脚本块（刷新左下角导航样式）
            this.Page.ClientScript.RegisterStartupScript(this.GetType(),"1","<script>CreateInfo(0);</script>");
            //初始化业务逻辑类对像
            objReport = new BLL.ReporInfoBLL(Server.MapPath("../database/#%#.asa"));
            // Seeding only on the first request keeps both the remembered picture name and the
            // user's typed edits intact across the submit postback.
            if (!Page.IsPostBack)
            {
                // Empty by default so the edit branch can read it with ToString even when Bind
                // finds no record. In that case an edit with no new picture stores an empty name.
                ViewState["reporImage"] = "";
                Bind();
            }
        }

        //绑定页面控件
        private void Bind()
        {
            // Both conditions must hold before edit data loads. The null test comes first, so
            // QueryInfo is never called with a missing id.
            if (Request.QueryString["ReportId"] != null && objReport.QueryInfo("ReportId", Request.QueryString["ReportId"].ToString().Trim()).Count > 0)
            {
                ReporInfo objReportInfo = objReport.QueryInfo("ReportId", Request.QueryString["ReportId"].ToString().Trim())[0];
                txtName.Text = objReportInfo.ReportName.ToString();
                // The picture name is trimmed before it is remembered, and it is written back
                // as-is when an edit brings no new upload.
                ViewState["reporImage"] = objReportInfo.ReportImage.ToString().Trim();
            }
        }

        /// <summary>
        /// 保存上传图片，且判断图片是否以它文件同名
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string SaveImage(FileUpload file)
        {
            //保存后的图片文件名（不含路径）
            string ReporImageName = "";
            // Pictures are stored in the ReporImage folder under the site root. A name clash adds
            // a suffix from 100 to 998, so "cert.jpg" might become "cert731.jpg", and the draw
            // repeats until the name is free.
            string mapPath = Server.MapPath("/ReporImage");
            //判断是否已存在同名文件，若存在，则用该图片的文件名加上三位随机数的文件名保存该图片
            if (System.IO.File.Exists(mapPath + "//" + file.FileName))
            {
                //获取图片的文件格式
                string extname = System.IO.Path.GetExtension(mapPath + "//" + file.FileName);
                //声明一个随机函数，用于生成图片的随机数
                Random ran = new Random();
                //生成100到999之间的随机数
                int rannum = ran.Next(100, 999);
                //获取上传图片的文件名
                int pos = file.FileName.LastIndexOf(".");
                // The last dot splits off the base name, so "a.b.png" keeps "a.b". Callers pass
                // only names whose extension already passed the check, so a dot is present.
                string baseName = file.FileName.Substring(0, pos);
                //利用上传的图片名称加随机数的方式，构造一个新的图片名称，来重新保存该图片
                string ImageName = baseName + rannum + extname;
                while (System.IO.File.Exists(mapPath + "//" + ImageName))
                {
                    ImageName = baseName + ran.Next(100, 999) + extname;
                }
                //保存图片
                file.SaveAs(mapPath + "//" + ImageName);
                ReporImageName = ImageName;

            }
            else//保存上传的图片名称
            {
                string folderPath = Server.MapPath("/ReporImage");
                string filePath = folderPath + "//" + file.FileName.ToString().Trim();
                //保存图片
                file.SaveAs(filePath);
                ReporImageName = file.FileName.ToString();
            }
            // Only the bare file name is returned, and that name goes into ReportImage.
            return ReporImageName;

        }

        /// <summary>
        /// 添加与修改信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //声明对象并初始化
            ReporInfo objReportInfo = new ReporInfo();
            // The name check runs before add or edit mode is decided, so both modes stop here with
            // an alert when the box is empty.
            if (txtName.Text == "")//判断质检报告名称是否为空
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('质检报告的名称不能为空！',300,180,'提示');</script>");
                // Returning here skips all picture handling, so no file is written for a form
                // without a name.
                return;
            }
            else
            {
                //不为空时，保存用户输入的质检报告名称
                objReportInfo.ReportName = txtName.Text.Trim();
            }
            // A missing ReportId means add. Otherwise the id must parse as an integer in
            // Convert.ToInt32 below, or the click throws.
            if (Request.QueryString["ReportId"] == null)//判断是否为修改
            {
                //若非修改，即为添加，则判断是否有选择图片，若没有，则将图片名称对应的那行保存为空值
                if (FileUpload1.FileName == "")
                {
                    // Adding without a picture stores an empty picture name.
                    objReportInfo.ReportImage = "";
                    //执行添加
                    if (objReport.InsertInfo(objReportInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息添加成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    //上传图片时，获取图片名称
                    string extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());
                    //获取图片的格式，判断图片格式是否为.jpg、.png、.gif或者.bmp
                    if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")
                    {
                        // A wrong extension, compared in lower case so ".PNG" passes, stops the
                        // insert, and no file is saved.
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else
                    {
                        //若文件格式正确，则判断上传图片的大小，如果大于300K，则提示，不能上传，否则，保存图片名称到相应列
                        if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                        {
                            // Integer division by 1024 lets files up to 308,223 bytes through;
                            // 308,224 bytes gives 301 and is refused.
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        }
                        else
                        {
                            //执行方法获取质检报告对象的ReportImage属性
                            objReportInfo.ReportImage = this.SaveImage(FileUpload1);
                            //执行添加
                            if (objReport.InsertInfo(objReportInfo) > 0)
                            {
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息添加成功！',300,180,'提示','back()');</script>");
                            }
                        }
                    }
                }
            }
            else
            {
                //执行修改操作
                //获取质检报告对象的ReportId属性值
                objReportInfo.ReportId = System.Convert.ToInt32(Request.QueryString["ReportId"]);
                // With no new upload, the name remembered by Bind is written back, so editing only
                // the report name keeps the picture.
                if (FileUpload1.FileName == "")
                {
                    //如果没有选中修改后的图片，则保持路径不变
                    objReportInfo.ReportImage = ViewState["reporImage"].ToString();
                    //修改信息
                    if (objReport.UpdateByReportId(objReportInfo) > 0)
                    {
                        // The success prompt appears only when the update returns more than zero;
                        // otherwise no message is registered.
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    //选中时，判断所选图片的格式是否正确
                    string extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());
                    if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")
                    {
                        // The edit branch registers its rejection alerts under its own keys,
                        // reporttype and report, with the same messages as the add branch.
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else
                    {
                        //格式正确时，判断图片的大小
                        if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        }
                        else
                        {
                            //执行SaveImage方法，获取路径
                            objReportInfo.ReportImage = SaveImage(FileUpload1);
                            //执行修改
                            if (objReport.UpdateByReportId(objReportInfo) > 0)
                            {
                                // The picture is saved before the update runs, so the file stays
                                // on disk even if the update returns zero.
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('质检报告信息修改成功！',300,180,'提示','back()');</script>");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 重置文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // The redirect drops ReportId, so the page comes back as an empty add form.
            Response.Redirect("AddReport.aspx");
        }
    }
}
