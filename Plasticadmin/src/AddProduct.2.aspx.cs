/*
 * Admin page that adds a new product or edits an existing one, with the mode set by whether the
 * ProductId query value is present. Page_Load builds both BLL objects against Admin.mdb on every
 * request. Only on the first load does it fill the type list and, in edit mode, the form fields,
 * keeping the current image file name in ViewState. btnSubmit_Click checks the name and any
 * uploaded image's extension and size, stores the file through SaveImage, and then calls
 * InsertInfo or UpdateByProductId. In edit mode with no new file, the ViewState name is written
 * back so the earlier image is kept.
 */
using Common;
using Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;

namespace Plastic.admin
{
    public partial class AddProduct : System.Web.UI.Page
    {
        /// <summary>
        /// Both BLL objects are created anew in Page_Load on each request, postbacks included;
        /// Page_Load runs before the click handlers that use them.
        /// </summary>
        BLL.ProductInfoBLL objProduct = null;
        BLL.ProducTypeInfoBLL objProductType = null;

        /// <summary>
        /// Runs on every request ahead of any click handler, and registers the CreateInfo startup
        /// script each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //绑定数据库
            objProduct = new BLL.ProductInfoBLL(Server.MapPath("../database/Admin.mdb"));
            // Both objects use the same database file, resolved relative to this page's folder.
            objProductType = new BLL.ProducTypeInfoBLL(Server.MapPath("../database/Admin.mdb"));
            //设置菜单状态
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
            // Binding happens only on the first load; on a postback, Bind would reset txtName and
            // the other fields from the database before btnSubmit_Click reads what the admin
            // typed.
            if (!Page.IsPostBack)
            {
                //初始化ViewState。该信息用来保存原来的图片信息
                ViewState["productImage"] = "";
                // BindMenu fills the type list first; in edit mode Bind clears and refills it so
                // that the product's stored type is preselected.
                BindMenu();
                Bind();
            }
        }

        /// <summary>
        /// 初始化菜单栏
        /// </summary>
        private void BindMenu()
        {
            //查询产品分类类型
            List<ProducTypeInfo> list = this.objProductType.QueryInfo("All",null);
            // If QueryInfo returns no types, the list stays empty.
            foreach (ProducTypeInfo member in list)
            {
                //添加项目
                ListItem item = new ListItem();
                item.Text = member.ProductType;
                item.Value = member.ProductTypeId.ToString();
                DropDownList1.Items.Add(item);
                // This is set again on every pass, so the first type ends up selected.
                DropDownList1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 绑定数据库
        /// </summary>
        private void Bind()
        {
            //如果是修改,就将TextBox控件以及Label控件中添加值
            if (Request.QueryString["ProductId"]!=null && objProduct.QueryInfo("ProductId", Request.QueryString["ProductId"].ToString().Trim()).Count > 0)
            {
                // The condition above ran the same query and found at least one row, so [0]
                // exists. For example, ?ProductId=7 with a matching row enters edit mode, while a
                // missing or unmatched id goes to the else branch.
                ProductInfo productInfo = objProduct.QueryInfo("ProductId", Request.QueryString["ProductId"].ToString().Trim())[0];
                //添加值
                txtName.Text = productInfo.ProductName.ToString();
                txtInfo.Text = productInfo.ProductInfomation.ToString();
                // Removes the items BindMenu added so the types are not listed twice.
                DropDownList1.Items.Clear();
                List<ProducTypeInfo> list = this.objProductType.QueryInfo("All", null);
                foreach (ProducTypeInfo member in list)
                {
                    //添加项目
                    ListItem item = new ListItem();
                    item.Text = member.ProductType;
                    item.Value = member.ProductTypeId.ToString();
                    // Ids are compared as trimmed strings, and the item whose id matches the
                    // product's type is marked selected.
                    if (member.ProductTypeId.ToString().Trim() == productInfo.ProductType.ProductTypeId.ToString().Trim())
                    {
                        item.Selected = true;
                    }
                    DropDownList1.Items.Add(item);
                }
                //加载原图片
                //保存图片名
                ViewState["productImage"] = productInfo.ProductImage.ToString();
                //加载推荐状态
                CheckBox1.Checked = productInfo.IsCommend;
                //显示我之前上传的图片
                img.ImageUrl = "../ProductImage/" + productInfo.ProductImage.ToString();
            }
            else
            {
                // Add mode, or a ProductId with no matching row, so there is no earlier image to
                // show; btnSubmit_Click still takes its update branch whenever ProductId is
                // present.
                img.Visible = false;
            }
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string SaveImage(FileUpload file)
        {
            // Returns only the stored file name, not a path; callers save it in ProductImage, and
            // Bind prefixes it with "../ProductImage/".
            string image = "";
            //获取上传图片的路径
            string ImageRoot = Server.MapPath("/ProductImage");
            // Strips any client directory part, e.g. "C:\pics\a.jpg" becomes "a.jpg".
            string fileName = Path.GetFileName(file.FileName);
            // When the name is taken, a three-digit number goes before the extension: "a.jpg" with
            // 457 becomes "a457.jpg".
            if (File.Exists(ImageRoot + "//" + fileName))
            {
                string extension = Path.GetExtension(ImageRoot + "//" + fileName);
                Random random = new Random();
                // Next(100, 999) excludes its upper bound, so suffixes run from 100 to 998.
                int randomNum = random.Next(100, 999);
                // Callers reach here only after the extension check, so the name contains a dot
                // and i is not -1.
                int i = fileName.LastIndexOf(".");
                string baseName = fileName.Substring(0, i);
                string newName = baseName + randomNum + extension;
                // Each retry draws a new suffix until the name is not already in the folder.
                while (File.Exists(ImageRoot + "//" + newName))
                {
                    newName = baseName + random.Next(100, 999) + extension;
                }
                //将文件保存在指定目录下
                file.SaveAs(ImageRoot + "//" + newName);
                //赋值路径
                image = newName;
            }
            else
            {
                // Free name: the file is saved under its own name.
                string path = Server.MapPath("/ProductImage");
                string filePath = path + "//" + fileName.Trim();
                file.SaveAs(filePath);
                image = fileName;
            }
            return image;
        }

        /// <summary>
        /// 提交信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //实例化对象
            ProductInfo objInfo = new ProductInfo();
            // The upload time is built from the server's short date and short time strings, so its
            // format follows the server culture.
            objInfo.UploadDate = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            ProducTypeInfo objType = new ProducTypeInfo();
            // The item values hold ProductTypeId, as set by BindMenu or Bind.
            objType.ProductTypeId = Convert.ToInt32(DropDownList1.SelectedItem.Value);
            objType.ProductType = DropDownList1.SelectedItem.Text;
            objInfo.ProductType = objType;
            objInfo.IsCommend = CheckBox1.Checked;
            objInfo.ProductInfomation = txtInfo.Text;
            //添加
            if (txtName.Text=="")
            {
                 // The test is an exact comparison with "", so a name of only spaces passes. An
                 // empty name alerts and returns before any database write.
                 Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('产品的名称不能为空！',300,180,'提示');</script>");
                 return;
            }
            else
            {
                objInfo.ProductName = txtName.Text;
            }

            // The mode is chosen by the same query key Bind uses: no ProductId means insert.
            if (Request.QueryString["ProductId"]==null)
            {
                //判断是否需要上传文件
                if (FileUpload1.FileName=="")
                {
                    // With no file chosen, the product is stored with an empty image name.
                    objInfo.ProductImage = "";
                    if (objProduct.InsertInfo(objInfo)>0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息添加成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    //验证文件类型
                    string extension = Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    // The extension is lower-cased first, so ".JPG" passes; any other extension
                    // alerts and nothing is saved.
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                         Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (this.FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        // The size test uses integer division: 308,223 bytes gives 300 and passes,
                        // while 308,224 bytes gives 301 and lands here.
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }
                    else
                    {
                        // The file is written before the insert; if InsertInfo returns 0 or less,
                        // no message is registered and the file stays in the folder.
                        objInfo.ProductImage = SaveImage(FileUpload1);
                        if (objProduct.InsertInfo(objInfo) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息添加成功！',300,180,'提示','back()');</script>");
                        }
                    }
                }
            }
            else
            {
                // Convert.ToInt32 throws a FormatException for a non-numeric ProductId.
                objInfo.ProductId = Convert.ToInt32(Request.QueryString["ProductId"]);
                //判断是否需要上传文件
                if (FileUpload1.FileName == "")
                {
                    // Keeps the image name Bind saved in ViewState; it is "" when Bind found no
                    // row.
                    objInfo.ProductImage = ViewState["productImage"].ToString();
                    if (objProduct.UpdateByProductId(objInfo) > 0)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    //验证文件类型
                    string extension = Path.GetExtension(FileUpload1.FileName.Trim()).ToLower();
                    if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
                    {
                         Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                    }
                    else if (this.FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                    }
                    else
                    {
                        // The product now points to the new file name; the earlier file is left in
                        // the folder.
                        objInfo.ProductImage = SaveImage(FileUpload1);
                        if (objProduct.UpdateByProductId(objInfo) > 0)
                        {
                            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息修改成功！',300,180,'提示','back()');</script>");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redirects without a query string, so the page reopens in add mode with an empty form.
        /// </summary>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            Response.Redirect("AddProduct.aspx");
        }
    }
}
