/*
 * Adds a new distributor or edits an existing one, depending on whether the query string carries
 * DistributorId. On the first request Page_Load seeds two ViewState slots, and Bind fills the text
 * boxes and those slots from the stored record. On the submit postback btnSubmit_Click builds a
 * DistributorInfo from the boxes and checks each chosen image. It saves accepted files through
 * SaveImage and then inserts or updates the record. The ViewState slots carry the old image names
 * across the postback, so an edit that uploads no new image keeps the existing names.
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
        /// Business object for distributor records. It is null until Page_Load assigns it, so no
        /// handler may use it before Page_Load has run on the same request.
        /// </summary>
        DistributorInfoBLL objDistributor = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册客户端脚本块（刷新左下角导航样式）
            this.Page.ClientScript.RegisterStartupScript(this.GetType(),"1","<script>CreateInfo(4);</script>");
            // Built on every request, postbacks included, because instance fields do not survive
            // between requests and btnSubmit_Click runs after Page_Load on the submit postback.
            objDistributor = new BLL.DistributorInfoBLL(Server.MapPath("../database/#%#.asa"));
            // Seeding and binding happen only on the first request. On postbacks the text boxes
            // keep the user's edits and the two image slots keep the values set here or by Bind.
            if (!Page.IsPostBack)
            {
                // Both image slots start as empty strings so the edit branch of btnSubmit_Click
                // can call ToString on them even when Bind finds no record. In that case an edit
                // with no new uploads stores empty image names.
                this.ViewState["distributorImage"] = "";
                this.ViewState["delegationImage"] = "";
                this.Bind();
            }
        }

        //绑定页面方法
        private void Bind()
        {
            // Edit data loads only when the id is present and at least one record matches. The &&
            // short-circuits, so QueryInfo is never called with a missing id, and with no match
            // the form stays blank.
            if (Request.QueryString["DistributorId"] != null && objDistributor.QueryInfo("DistributorId", Request.QueryString["DistributorId"].ToString().Trim()).Count > 0)
            {
                // Runs the same query again and takes the first match, so if several records share
                // the id only the first one is shown.
                DistributorInfo objDisInfo = objDistributor.QueryInfo("DistributorId", Request.QueryString["DistributorId"].ToString().Trim())[0];
                // Each field is copied through ToString, so every property read here must be
                // non-null on the loaded record or this line throws.
                txtName.Text = objDisInfo.DistributorName.ToString();
                txtPhone.Text = objDisInfo.DistributorPhone.ToString();
                txtLinkMan.Text = objDisInfo.LinkMan.ToString();
                txtFax.Text = objDisInfo.Fax.ToString();
                txtArea.Text = objDisInfo.Area.ToString();
                txtAddress.Text = objDisInfo.DistributorAddress.ToString();
                // Remembered across the postback. When the user submits an edit without choosing a
                // new picture, these old names are written back unchanged.
                this.ViewState["distributorImage"] = objDisInfo.DistributorImage.ToString();
                this.ViewState["delegationImage"] = objDisInfo.DelegationImage.ToString();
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
            string FileName = "";
            // Resolves the target folder from the site root (leading slash), unlike the database
            // path, which is relative to this page. Only the bare file name, never the full path,
            // is returned and stored in the record.
            string mapPath = Server.MapPath("/distributorImage");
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
                // pos is the last dot, so "my.logo.png" gives baseName "my.logo". Callers reach
                // SaveImage only after the extension check has passed, so the name contains a dot
                // and pos is never -1.
                string baseName = file.FileName.Substring(0, pos);
                //利用上传的图片名称加随机数的方式，构造一个新的图片名称，来重新保存该图片
                string imageName = baseName + rannum + extname;
                // Random.Next(100, 999) excludes its upper bound, so suffixes run from 100 to 998.
                // If "logo.png" exists and the draw is 457, the file becomes "logo457.png", and
                // the loop keeps drawing until it finds a name that is not on disk.
                while (System.IO.File.Exists(mapPath + "//" + imageName))
                {
                    imageName = baseName + ran.Next(100, 999) + extname;
                }
                //保存图片
                file.SaveAs(mapPath + "//" + imageName);
                FileName= imageName;

            }
            else//保存上传的图片名称
            {
                string folderPath = Server.MapPath("/distributorImage");
                string filePath = folderPath + "//" + file.FileName.ToString().Trim();
                //保存图片
                file.SaveAs(filePath);
                // When no file of that name exists, the upload keeps the client's own file name,
                // and that name is what the record stores.
                FileName = file.FileName.ToString();
            }
            // Callers pass only controls whose FileName is non-empty, so the returned name is
            // never empty.
            return FileName;
        }

        /// <summary>
        /// 添加与修改信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // IsValid reflects the page's required-field validators. When any fails, nothing is
            // saved and no alert is registered here.
            if (this.Page.IsValid)
            {
                // A fresh object is filled from the form. Only the name is trimmed; the phone,
                // address, area, fax and contact are stored exactly as typed.
                DistributorInfo objDisInfo = new DistributorInfo();
                objDisInfo.DistributorName = txtName.Text.ToString().Trim();
                objDisInfo.DistributorPhone = txtPhone.Text.ToString();
                objDisInfo.DistributorAddress = txtAddress.Text.ToString();
                objDisInfo.Area = txtArea.Text.ToString();
                objDisInfo.Fax = txtFax.Text.ToString();
                objDisInfo.LinkMan = txtLinkMan.Text.ToString();
                // A missing DistributorId means add. Any value means edit, and that value must
                // then parse as an integer at the Convert.ToInt32 below, or the click throws.
                if (Request.QueryString["DistributorId"] == null)//判断是否为修改
                {
                    // FileUpload1 supplies DelegationImage and FileUpload2 supplies
                    // DistributorImage. The nested branches cover the four combinations of chosen
                    // uploads, and in add mode an upload that was not chosen stores an empty name.
                    if (FileUpload1.FileName == "")
                    {
                        objDisInfo.DelegationImage = "";
                        if (FileUpload2.FileName == "")
                        {
                            objDisInfo.DistributorImage = "";
                            // Only an InsertInfo result above zero registers the success prompt,
                            // which passes back() as its final argument. A result of zero or less
                            // shows no message.
                            if (objDistributor.InsertInfo(objDisInfo) > 0)
                            {
                                #region 添加成功弹出窗口代码
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                #endregion
                            }
                        }
                        else
                        {   //获取图片名称
                            // The lower-cased extension is compared, so "PHOTO.JPG" passes, while
                            // "photo.jpeg" or a name with no extension is rejected.
                            string extension = System.IO.Path.GetExtension(FileUpload2.FileName);
                            if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")//判断图片格式是否正确
                            {
                                #region 判断图片格式是否正确代码
                                // A rejection only registers an alert. The record is not inserted
                                // and no file is written. Keys 46 and 47 are shared by both
                                // uploads, but each request reaches at most one rejection.
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                                #endregion
                            }
                            else
                            {//判断上传图片的大小
                                // ContentLength / 1024 is integer division, so up to 308,223 bytes
                                // are accepted. For example, 307,700 bytes gives 300, which is not
                                // above 300, while 308,224 bytes gives 301 and is refused.
                                if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                {
                                    #region 图片大小约束代码
                                    //就弹出窗口
                                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                    #endregion
                                }
                                else
                                {
                                    //保存图片路径
                                    objDisInfo.DistributorImage = SaveImage(FileUpload2);
                                    if (objDistributor.InsertInfo(objDisInfo) > 0)
                                    {
                                        #region 添加成功弹出窗口
                                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    else
                    {     //获取图片名称
                        // When FileUpload1 is chosen it is checked first. FileUpload2, if chosen,
                        // is checked only after FileUpload1 passes both its type and size tests.
                        string extension = System.IO.Path.GetExtension(FileUpload1.FileName);
                        if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")//判断图片格式是否正确
                        {
                            #region 判断图片格式是否正确代码
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                            #endregion
                        }
                        else
                        {//判断上传图片的大小
                            if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                            {
                                #region 图片大小约束代码
                                //就弹出窗口
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                #endregion
                            }
                            else
                            {
                                // Only the delegation image was chosen, so it is saved and
                                // DistributorImage is stored empty.
                                if (FileUpload2.FileName == "")
                                {
                                    //保存图片路径
                                    objDisInfo.DelegationImage = SaveImage(FileUpload1);
                                    objDisInfo.DistributorImage = "";
                                    if (objDistributor.InsertInfo(objDisInfo) > 0)
                                    {
                                        #region 添加成功弹出窗口
                                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                        #endregion
                                    }
                                }
                                else
                                {   //获取图片名称
                                    string secondExtension = System.IO.Path.GetExtension(FileUpload2.FileName);
                                    if (secondExtension.ToLower() != ".jpg" && secondExtension.ToLower() != ".png" && secondExtension.ToLower() != ".gif" && secondExtension.ToLower() != ".bmp")//判断图片格式是否正确
                                    {
                                        #region 判断图片格式是否正确代码
                                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                                        #endregion
                                    }
                                    else
                                    {//判断上传图片的大小
                                        if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                        {
                                            #region 图片大小约束代码
                                            //就弹出窗口
                                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                            #endregion
                                        }
                                        else
                                        {
                                            //保存图片路径
                                            objDisInfo.DelegationImage = SaveImage(FileUpload1);
                                            // Both files are written only after both have passed
                                            // their checks, so a rejected second image leaves no
                                            // first image on disk. The calls run in order: if both
                                            // uploads are named "a.png", the second finds the
                                            // first on disk and gets a numbered name such as
                                            // "a123.png".
                                            objDisInfo.DistributorImage = SaveImage(FileUpload2);
                                            if (objDistributor.InsertInfo(objDisInfo) > 0)
                                            {
                                                #region 添加成功弹出窗口
                                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息添加成功！',300,180,'提示','back()');</script>");
                                                #endregion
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
                    //获取经销商编号
                    objDisInfo.DistributorId = Convert.ToInt32(Request.QueryString["DistributorId"].ToString());
                    // In edit mode an upload that was not chosen falls back to the name Bind
                    // remembered in ViewState, so the stored image is kept rather than cleared.
                    if (FileUpload1.FileName == "")
                    {
                        objDisInfo.DelegationImage = ViewState["delegationImage"].ToString();
                        if (FileUpload2.FileName == "")
                        {
                            objDisInfo.DistributorImage = ViewState["distributorImage"].ToString();
                            // The update is keyed by the id parsed from the query string. As with
                            // adding, only a result above zero registers the success prompt, here
                            // under key 39.
                            if (objDistributor.UpdateByDistributorId(objDisInfo) > 0)
                            {
                                #region 修改成功弹出窗口
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                #endregion
                            }
                        }
                        else
                        {    //选择了图片，获取图片名称
                            // Same type and size rules as in add mode. A rejected picture stops
                            // the whole update, so the text changes are not saved either.
                            string extension = System.IO.Path.GetExtension(FileUpload2.FileName);
                            if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")//判断图片格式是否正确
                            {
                                #region 判断图片格式是否正确代码
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                                #endregion
                            }
                            else
                            {//无问题提则判断图片的大小
                                if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                {
                                    #region 图片大小约束代码
                                    //就弹出窗口
                                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                    #endregion
                                }
                                else
                                {
                                    //保存图片路径
                                    objDisInfo.DistributorImage = SaveImage(FileUpload2);
                                    // DelegationImage still holds the remembered name, so only the
                                    // distributor image changes in this update.
                                    if (objDistributor.UpdateByDistributorId(objDisInfo) > 0)
                                    {
                                        #region 修改成功弹出窗口
                                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    else//选择了图片，获取文件名称
                    {
                        string extension = System.IO.Path.GetExtension(FileUpload1.FileName);
                        if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")//判断图片格式是否正确
                        {
                            #region 判断图片格式是否正确代码
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                            #endregion
                        }
                        else
                        {//判断上传图片的大小
                            if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                            {
                                #region 图片大小约束代码
                                //就弹出窗口
                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                #endregion
                            }
                            else
                            {
                                if (FileUpload2.FileName == "")
                                {
                                    //保存图片路径
                                    objDisInfo.DelegationImage = SaveImage(FileUpload1);
                                    // Only the delegation image is replaced; DistributorImage
                                    // keeps the name remembered from Bind.
                                    objDisInfo.DistributorImage = ViewState["distributorImage"].ToString();
                                    if (objDistributor.UpdateByDistributorId(objDisInfo) > 0)
                                    {
                                        #region 修改成功弹出窗口
                                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                        #endregion
                                    }
                                }
                                else
                                {    //选择了图片，获取图片名称
                                    string secondExtension = System.IO.Path.GetExtension(FileUpload2.FileName);
                                    if (secondExtension.ToLower() != ".jpg" && secondExtension.ToLower() != ".png" && secondExtension.ToLower() != ".gif" && secondExtension.ToLower() != ".bmp")//判断图片格式是否正确
                                    {
                                        #region 判断图片格式是否正确代码
                                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                                        #endregion
                                    }
                                    else
                                    {//无问题提则判断图片的大小
                                        if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                                        {
                                            #region 图片大小约束代码
                                            //就弹出窗口
                                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                                            #endregion
                                        }
                                        else
                                        {
                                            //保存图片路径
                                            objDisInfo.DelegationImage = SaveImage(FileUpload1);
                                            // As in add mode, the new images are written only
                                            // after both have passed validation, and each is then
                                            // stored under the name SaveImage returns.
                                            objDisInfo.DistributorImage = SaveImage(FileUpload2);
                                            if (objDistributor.UpdateByDistributorId(objDisInfo) > 0)
                                            {
                                                #region 修改成功弹出窗口
                                                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "39", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('经销商信息修改成功！',300,180,'提示','back()');</script>");
                                                #endregion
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
        /// 重置文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Redirecting to the bare page drops DistributorId, so reset leaves edit mode and
            // shows an empty add form instead of reloading the record.
            Response.Redirect("AddDistributor.aspx");
        }
    }
}
