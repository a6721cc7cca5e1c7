/*
 * Administers two XML-backed image sets: image.xml feeds DataList1 and indexXML.xml feeds
 * DataList2. A row's update command stores that row's id in ViewState and shows an edit panel:
 * Panel2 for the first set, and Panel4 for the second, which also loads the current title into
 * txtName. The upload buttons validate the file, save it under /PageImage with a name no existing
 * file uses, rewrite the matching XML node through Common.HandlXML and rebind. Besides the two
 * ViewState ids, panel visibility is the page's state, and Bind and the exit buttons reset it to
 * the list-only view.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace Plastic.admin
{
    public partial class PageManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered on every request so the client CreateInfo call runs after each render.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(9);</script>");
            if (!Page.IsPostBack)
            {
                // Both ids start empty so the upload handlers never read a missing ViewState key,
                // and an upload before any row is chosen passes an empty id to UpdateNode.
                ViewState["imageId"] = "";
                ViewState["indexImageId"] = "";
                // Bound only on first load, and later postbacks rely on the DataLists' ViewState
                // until a handler calls Bind.
                Bind();

            }
        }
        /// <summary>
        /// 声明对象
        /// </summary>
        Common.HandlXML objHand = new Common.HandlXML();
        #region 绑定所有影响，分为主副标题影像的动态生成绑定影像及首页动态生成绑定影像
        /// <summary>
        /// 界面数据绑定方法
        /// </summary>
        private void Bind()
        {
            DataList1.DataSource = objHand.GetNode(Server.MapPath("../image.xml"));
            DataList1.DataBind();
            DataList2.DataSource = objHand.GetNode(Server.MapPath("../indexXML.xml"));
            DataList2.DataBind();
            // After any change both lists are reloaded from disk, and both edit panels (Panel2,
            // Panel4) are hidden while both lists stay visible.
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }
        /// <summary>
        /// 把上传的图片保存到指定路径
        /// </summary>
        /// <param name="file">控件FileUpload</param>
        /// <returns>返回图片名称</returns>
        private string SaveImage(FileUpload file)
        {
            // Returns only the bare file name now stored in /PageImage, which is what the XML
            // nodes receive.
            string str = "";
            // A leading slash makes MapPath resolve from the site root, unlike the ../ paths used
            // for the XML files.
            string physicalPath = Server.MapPath("/PageImage");
            // GetFileName drops any directory part the browser sent, e.g. C:\pics\a.jpg becomes
            // a.jpg.
            string fileName = Path.GetFileName(file.FileName);
            if (File.Exists(GetPathInFolder(physicalPath, fileName)))
            {
                // The extension keeps its dot, e.g. .jpg, and comes from fileName, so the joined
                // directory part does not change it.
                string extension = Path.GetExtension(physicalPath + "//" + fileName);//获取文件扩展名
                Random rnd = new Random();
                // The upper bound is exclusive, so suffixes run 100 through 998, and a clash turns
                // logo.jpg into something like logo457.jpg.
                int randomNum = rnd.Next(100, 999);
                // LastIndexOf takes the final dot, so a.b.png gives base a.b; both upload handlers
                // have already required an image extension, so a dot is present.
                int dotIndex = fileName.LastIndexOf(".");
                string baseName = fileName.Substring(0, dotIndex);//获取文件名
                string newName = baseName + randomNum + extension;
                // Keeps drawing new suffixes until the combined name is free in the folder.
                while (File.Exists(GetPathInFolder(physicalPath, newName)))
                {
                    newName = baseName + rnd.Next(100, 999) + extension;
                }
                file.SaveAs(GetPathInFolder(physicalPath, newName));
                //图片保存成功返回名称
                str = newName;
            }
            else
            {
                // No clash, so the upload keeps its own name.
                string folderPath = Server.MapPath("/PageImage");
                string path = GetPathInFolder(folderPath, fileName.Trim());
                file.SaveAs(path);
                str = fileName;
            }
           
            return str;
        }

        /// <summary>
        /// 组合图片文件夹内的完整路径
        /// </summary>
        /// <param name="folder">图片文件夹</param>
        /// <param name="name">文件名</param>
        /// <returns>完整路径</returns>
        private static string GetPathInFolder(string folder, string name)
        {
            // Normalizing the folder to end with exactly one separator makes the prefix test
            // exact, e.g. C:\site\PageImage\ does not match C:\site\PageImageOld\x.jpg.
            string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves .. segments, so a name like ..\web.config resolves outside
            // baseDir and fails the check below.
            string full = Path.GetFullPath(Path.Combine(baseDir, name));
            // Rejects any result outside the folder and a result equal to the folder itself, which
            // an empty name gives, ignoring case as Windows paths do.
            if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || full.Length == baseDir.Length)
            {
                // Not caught by SaveImage or the click handlers, so it ends the request before any
                // XML node is touched.
                throw new ArgumentException("Invalid file name.", "name");
            }
            return full;
        }
       
        #endregion
        #region 修改主副标题的动态生成影像
        /// <summary>
        /// 动态生成绑定影像更新方法
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void DataList1_UpdateCommand(object source, DataListCommandEventArgs e)
        {
            // The clicked row's CommandArgument is kept in ViewState because the file arrives on a
            // later postback from btnUpload.
            ViewState["imageId"] = e.CommandArgument.ToString().Trim();
            Panel1.Visible = true;
            Panel2.Visible = true;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }

        /// <summary>
        /// 上传图片按钮的响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            // An empty FileName means no file was posted.
            if (FileUpload1.FileName == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "image", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传的图片不能为空！',300,180,'提示');</script>");
            }
            else
            {
                string extension = Path.GetExtension(FileUpload1.FileName).ToLower();
                // Only the lower-cased extension is checked, so .JPG passes; the size test uses
                // integer division, so files up to 308,223 bytes pass, because 308,223 / 1024
                // gives 300.
                if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                }
                else if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                }
                else
                {
                    // Saving first means a name rejected by GetPathInFolder throws before
                    // image.xml changes.
                    string image = SaveImage(FileUpload1);
                    // Stores only the file name against the chosen id, and Bind then closes Panel2
                    // so the list shows the new image.
                    objHand.UpdateNode(Server.MapPath("../image.xml"), image, ViewState["imageId"].ToString());
                    Bind();
                }
            }
        }
        #endregion
        #region 修改首页的动态生成影像
        /// <summary>
        /// 动态图片首页加载图片和编辑图片名称
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void DataList2_UpdateCommand(object source, DataListCommandEventArgs e)
        {
            // Kept in ViewState for Button1_Click on a later postback.
            ViewState["indexImageId"] = e.CommandArgument.ToString().Trim();
            // Loads the stored title so the user edits it instead of retyping it.
            txtName.Text = objHand.GetTitle(Server.MapPath("../indexXML.xml"), ViewState["indexImageId"].ToString());
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = true;
        }
        /// <summary>
        /// 首页动态图片修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The title is checked first, so a missing title is reported even when no file is
            // chosen; only an exactly empty box is refused.
            if (txtName.Text == "")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "title", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('图片名称不能为空！',300,180,'提示');</script>");
            }
            else
            {
                if (FileUpload2.FileName == "")
                {
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "image", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传的图片不能为空！',300,180,'提示');</script>");
                }
                else
                {
                    // Same extension and 300 KB rules as btnUpload_Click.
                    string extension = Path.GetExtension(FileUpload2.FileName).ToLower();
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (FileUpload2.PostedFile.ContentLength / 1024 > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }
                    else
                    {
                        string image = SaveImage(FileUpload2);
                        // This overload also writes the edited title, so the image and its name
                        // change in one call.
                        objHand.UpdateNode(Server.MapPath("../indexXML.xml"), image, ViewState["indexImageId"].ToString(), txtName.Text.ToString());
                        Bind();
                    }
                }
            }

        }
        
        #endregion
        /// <summary>
        /// 退出主副标题修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExit_Click(object sender, EventArgs e)
        {
            // Sets the same panels as Bind but does no rebind, so nothing is reloaded from XML.
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }
        /// <summary>
        /// 退出首页动态影像修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExit1_Click(object sender, EventArgs e)
        {
            // Identical to btnExit_Click, closing Panel4 and Panel2 alike.
            Panel1.Visible = true;
            Panel2.Visible = false;
            Panel3.Visible = true;
            Panel4.Visible = false;
        }

    }

}
