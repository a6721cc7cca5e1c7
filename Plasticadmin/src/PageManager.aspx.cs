/*
 * Maintains two image lists stored in XML files: page banner images from image.xml shown in
 * DataList1, and titled home-page images from indexXML.xml shown in DataList2. An item's update
 * command stores its id in ViewState and opens an edit panel: Panel2 for a banner, Panel4 for a
 * home image. The confirm button checks the upload, saves the file under /PageImage through
 * SaveImage, writes the saved file name into the XML node with that id, and rebinds. Bind and both
 * cancel buttons return the panels to the list-only view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using System.IO;

namespace Plastic.admin
{
    public partial class PageManager : System.Web.UI.Page
    {
        #region 声明对象
        /// <summary>
        /// Performs every XML read and write on this page; one instance is created per page object,
        /// so one per request.
        /// </summary>
        HandlXML objHand = new HandlXML();
        #endregion

        #region 页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request so the menu highlight survives postbacks.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(10);</script>");//设置菜单状态
            #region 加载页面
            if (!Page.IsPostBack)
            {
                // Starting with empty strings means a confirm handler reads an empty id, not a
                // missing ViewState entry, if no item has been chosen yet.
                ViewState["imageId"] = "";
                ViewState["indexImageId"] = "";
                Bind();
            }
            #endregion
        }
        #endregion

        #region 绑定数据
        /// <summary>
        /// Re-reads both XML files on every call, so the lists show the latest writes. It also sets
        /// the default layout: both lists visible (Panel1, Panel3) and both edit panels hidden
        /// (Panel2, Panel4).
        /// </summary>
        private void Bind()
        {
            #region 页面标示图
            DataList1.DataSource = objHand.GetNode(Server.MapPath("../image.xml"));
            DataList1.DataBind();
            #endregion
            #region 首页展示图
            DataList2.DataSource = objHand.GetNode(Server.MapPath("../indexXML.xml"));
            DataList2.DataBind();
            #endregion
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }
        #endregion

        #region 保存图片
        /// <summary>
        /// Returns only the bare file name, not the path; callers store that name in XML. If the
        /// name is taken, a random number from 100 to 998 goes before the extension, e.g. an
        /// existing "logo.png" becomes "logo517.png", retrying until the name is free.
        /// </summary>
        private string SaveImage(FileUpload file)
        {
            string result = "";
            // The leading "/" maps from the application root rather than from this page's folder.
            string dir = Server.MapPath("/PageImage");//物理路径，注意最前面的"/"不能少   
            // GetFileName drops any client-side directory part that comes with the posted file
            // name.
            string name = Path.GetFileName(file.FileName);
            if (File.Exists(dir + "//" + name))//如果已存在   
            {
                string extensionName = Path.GetExtension(dir + "//" + name);
                Random ran = new Random();
                int myRan = ran.Next(100, 999);
                // Callers have already required a .jpg, .png, .gif or .bmp extension, so a dot is
                // present and the index is not -1.
                int index = name.LastIndexOf(".");
                string fileName = name.Substring(0, index);
                string newFileName = fileName + myRan + extensionName;
                // Draws new suffixes from the same Random until no file with that name exists.
                while (File.Exists(dir + "//" + newFileName))
                {
                    newFileName = fileName + ran.Next(100, 999) + extensionName;
                }
                file.SaveAs(dir + "//" + newFileName);
                result = newFileName;
            }
            else//如果不存在   
            {
                // No clash, so the file is saved under its original name in the same directory.
                string strDir = Server.MapPath("/PageImage");//文件路径     
                string filePath = strDir + "//" + name.Trim();//文件详尽路径   
                file.SaveAs(filePath);
                result = name;
            }

            return result;
        }
        #endregion

                #region 页面标识图
        /// <summary>
        /// 修改页面标识图
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
        {
            // CommandArgument carries the item id bound in the DataList template. ViewState keeps
            // it across the later postback from btnUpload.
            ViewState["imageId"] = e.CommandArgument.ToString().Trim();
            Panel1.Visible = true;
            // Opens the banner upload panel and keeps the home-image edit panel closed, so only
            // one editor shows at a time.
            Panel2.Visible = true;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }
        /// <summary>
        /// 确认修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            // FileName is empty when no file was chosen.
            if (FileUpload1.FileName == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "image", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传的图片不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                string extension = Path.GetExtension(FileUpload1.FileName);//扩展名
                // ToLower makes the check case-insensitive; only these four extensions pass.
                if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    return;
                }
                else
                {
                    // Integer division truncates the size to whole KB: 308,223 bytes gives 300 and
                    // passes, while 308,224 bytes gives 301 and is rejected.
                    if ((FileUpload1.PostedFile.ContentLength / 1024) > 300)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }
                    else
                    {
                        string str = SaveImage(FileUpload1);
                        // Writes the saved name, which may carry the random suffix, into the
                        // image.xml node with the stored id.
                        objHand.UpdateNode(Server.MapPath("../image.xml"), str, ViewState["imageId"].ToString());
                        // Rebinding shows the new image and also hides the upload panel again.
                        Bind();
                    }
                }
            }
        }
        #endregion

        #region 首页展示图
        /// <summary>
        /// 修改首页展示图
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void DataList2_UpdateCommand(object source, DataListCommandEventArgs e)
        {
            ViewState["indexImageId"] = e.CommandArgument.ToString().Trim();
            // Pre-fills the current title from indexXML.xml so it can be kept or edited.
            txtName.Text = objHand.GetTitle(Server.MapPath("../indexXML.xml"), ViewState["indexImageId"].ToString());
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = true;
        }
        /// <summary>
        /// 确认修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The title is checked before the file and is not trimmed, so a title made only of
            // spaces passes.
            if (txtName.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "title", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('图片名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else
            {
                if (FileUpload2.FileName == "")
                {
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "image", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传的图片不能为空！',300,180,'提示');</script>");
                    return;
                }
                else
                {
                    string extension = Path.GetExtension(FileUpload2.FileName);//扩展名
                    if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower() != ".bmp")
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;
                    }
                    else
                    {
                        if ((FileUpload2.PostedFile.ContentLength / 1024) > 300)
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                            return;
                        }
                        else
                        {
                            string str = SaveImage(FileUpload2);
                            // This overload also writes the title from txtName into the node.
                            objHand.UpdateNode(Server.MapPath("../indexXML.xml"), str, ViewState["indexImageId"].ToString(), txtName.Text.ToString());
                            Bind();
                        }
                    }
                }
            }
        }
        #endregion
        #region 页面标识图
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExit_Click(object sender, EventArgs e)
        {
            // Cancels the banner edit; the stored imageId stays until the next update command
            // overwrites it.
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExit1_Click(object sender, EventArgs e)
        {
            // Cancels the home-image edit with the same default layout that Bind sets.
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }
        #endregion
    }
}
