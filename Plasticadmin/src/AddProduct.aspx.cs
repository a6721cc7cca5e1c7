/*
 * Lets an administrator create a product or edit an existing one, using the same form for both.
 * Page_Load builds the product and product-type business objects on every request. On first load
 * it fills the type list and, when the ProductId query value matches a record, loads that record
 * into the form. btnSubmit_Click builds a ProductInfo from the form, checks the name, and inserts
 * when the query has no ProductId or updates when it has one. An uploaded picture is checked for
 * extension and size, then written to disk by SaveImage, and the returned file name is what gets
 * stored.
 */
using System;
using System.Collections.Generic;

using System.Web;

using SolleTra;

namespace Plastic.admin
{
    public class AddProduct : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Image img;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.FileUpload FileUpload1;
        protected eWebEditorExt.UI.eWebEditorExt txtInfo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnRest;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        /// <summary>
        /// These are assigned in Page_Load on every request, postbacks included, because page
        /// instance fields start fresh for each request.
        /// </summary>
        BLL.ProductInfoBLL objProduct = null;
        BLL.ProducTypeInfoBLL objProductType = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            objProduct = new BLL.ProductInfoBLL(Server.MapPath("../database/#%#.asa"));
            objProductType = new BLL.ProducTypeInfoBLL(Server.MapPath("../database/#%#.asa"));
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(3);</script>");
            if (!this.Page.IsPostBack)
            {
                // The key starts as an empty string so the edit branch of btnSubmit_Click can
                // always call ToString on it. Bind overwrites it when a product is being edited.
                this.ViewState["productImage"] = "";
                // BindMenu must run before Bind: in edit mode Bind clears the list and rebuilds it
                // with the saved type selected, so BindMenu's list survives only for a new
                // product.
                BindMenu();
                Bind();
            }
        }

        /// <summary>
        /// 绑定产品类型
        /// </summary>
        private void BindMenu()
        {
            List<Models.ProducTypeInfo> pInfo = objProductType.QueryInfo("All", null);
            foreach (Models.ProducTypeInfo p in pInfo)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
               
                item.Text = p.ProductType;

                item.Value = p.ProductTypeId.ToString();

                DropDownList1.Items.Add(item);

                // Setting the index to 0 on each pass keeps the first type selected. When there
                // are no types the loop never runs and the list stays empty.
                DropDownList1.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 绑定产品数据
        /// </summary>
        private void Bind()
        {

            // A ProductId with no matching record falls to the else branch and is shown like a new
            // product. The same query runs again on the next line to fetch the record.
            if (Request.QueryString["ProductId"] != null && objProduct.QueryInfo("ProductId", Request.QueryString["ProductId"].ToString().Trim()).Count > 0)
            {
                Models.ProductInfo pInfo = objProduct.QueryInfo("ProductId", Request.QueryString["ProductId"].ToString().Trim())[0];

                txtName.Text = pInfo.ProductName.ToString();

                txtInfo.Text = pInfo.ProductInfomation.ToString();

                DropDownList1.Items.Clear();

                List<Models.ProducTypeInfo> pInfor = objProductType.QueryInfo("All", null);

                foreach (Models.ProducTypeInfo p in pInfor)
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();

                    item.Text = p.ProductType;

                    item.Value = p.ProductTypeId.ToString();

                    // Ids are compared as trimmed strings. If the product has no type, or its type
                    // is not in the list, no item is marked and the list shows its first entry.
                    if (pInfo.ProductType != null && p.ProductTypeId.ToString().Trim() == pInfo.ProductType.ProductTypeId.ToString().Trim()) 
                    {
                        item.Selected = true;
                    }
                    DropDownList1.Items.Add(item);
                }
                // The current image file name is kept in ViewState so a later save without a new
                // upload writes the same name back.
                this.ViewState["productImage"] = pInfo.ProductImage.ToString();

                CheckBox1.Checked = pInfo.IsCommend;

                img.ImageUrl = "../ProductImage/"+pInfo.ProductImage.ToString();
            }
            else 
            {
                // A new product has no stored picture, so the preview is hidden.
                img.Visible = false;
            }
        }

        /// <summary>
        /// 上传图片保存
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string SaveImage(System.Web.UI.WebControls.FileUpload file)
        { 

           //文件名
            string filename="";
            //上传的文件名（不含目录部分）
            string postedName = System.IO.Path.GetFileName(file.FileName);
            //文件的保存目录
          string  UploadPath = Server.MapPath("/ProductImage");
            // On a name clash the file gets a three-digit suffix before its extension.
            // Random.Next(100, 999) excludes 999, so an existing "a.jpg" can become, for example,
            // "a457.jpg".
            if (System.IO.File.Exists(UploadPath + "//" + postedName))
            {
                //获取文件的格式
                string ExtendName = System.IO.Path.GetExtension(UploadPath + "//" + postedName);
                System.Random random = new System.Random();
                //生成随机数
                int randomNum = random.Next(100, 999);
                //截断文本名
                int dotIndex = postedName.LastIndexOf(".");
                // The callers only reach this method after the extension check has passed, so the
                // name contains a dot and dotIndex is not -1.
                string baseName = postedName.Substring(0, dotIndex);
                //重新组合文件名
                string newfilename = baseName + randomNum + ExtendName;
                // A new suffix is drawn each time the candidate name is already taken.
                while (System.IO.File.Exists(UploadPath + "//" + newfilename))
                {
                    newfilename = baseName + random.Next(100, 999) + ExtendName;
                }
                file.SaveAs(UploadPath + "//" + newfilename);
                //返回修改后的名称
                filename = newfilename;
            }
            else
            {
                // There is no clash, so the upload keeps the name it was posted with.
                string uploadPath = Server.MapPath("/ProductImage");
                string path = uploadPath + "//" + postedName.Trim();
                file.SaveAs(path);
               //返回原名称
                filename = postedName;
            }

            // Only the bare file name is returned, with no directory. Bind later adds the
            // ../ProductImage/ prefix when it shows the picture.
            return filename;
        
        }
       // 保存产品信息
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Models.ProductInfo pInfo = new Models.ProductInfo();
            // The date is stored as text: the short date and short time are joined by a space,
            // both formatted by the current culture.
            pInfo.UploadDate=DateTime.Now.ToShortDateString()+" "+DateTime.Now.ToShortTimeString();
            Models.ProducTypeInfo pType = new Models.ProducTypeInfo();
            // The type comes from the selected list item: its Value is parsed as the id and its
            // Text becomes the type name.
            pType.ProductTypeId = Convert.ToInt32(DropDownList1.SelectedItem.Value);
            pType.ProductType = DropDownList1.SelectedItem.Text;

            pInfo.ProductType = pType;

            pInfo.IsCommend = CheckBox1.Checked;

            pInfo.ProductInfomation = txtInfo.Text;

            // Only an exactly empty name is rejected, so a name of spaces passes. On rejection a
            // client alert is shown and nothing is saved.
            if (txtName.Text == "")
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reportInfo", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('产品的名称不能为空！',300,180,'提示');</script>");
                return;
            }
            else 
            {
                pInfo.ProductName = txtName.Text;
            }
            //添加新产品
            if (Request.QueryString["ProductId"] == null)
            {
               //当没有上传附件时
                if (FileUpload1.FileName == "")
                {
                    // No ProductId in the query means a new record. With no upload, the image name
                    // is stored as an empty string.
                    pInfo.ProductImage = "";

                    // Success is a positive count from InsertInfo; otherwise the page posts back
                    // with no message.
                    if (objProduct.InsertInfo(pInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息添加成功！',300,180,'提示','back()');</script>");

                    }
                }
                else
                {
                    // The extension is lowercased before comparing, so ".JPG" passes. A file name
                    // without an extension gives an empty string and is rejected.
                    string extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());

                    if (extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower()!=".bmp")
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "46", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;
                    }

                    // This is integer division in KB. For example, 308,223 bytes gives 300 and
                    // passes, while 308,224 bytes gives 301 and is rejected. The check runs before
                    // the file is written, so a rejected upload never reaches disk.
                    if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "47", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }

                    // The file is saved first, so the record stores the final name, which may
                    // carry a random suffix.
                    pInfo.ProductImage = SaveImage(FileUpload1);

                    if (objProduct.InsertInfo(pInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息添加成功！',300,180,'提示','back()');</script>");

                    }

                }
                 
                }
            else // 修改产品
            {
                // Convert.ToInt32 throws FormatException if the ProductId query value is not
                // numeric.
                pInfo.ProductId = Convert.ToInt32(Request.QueryString["ProductId"]);

                //没有产品图片
                if (FileUpload1.FileName == "")
                {
                    // With no new upload, the update reuses the image name that Bind stored in
                    // ViewState.
                    pInfo.ProductImage = this.ViewState["productImage"].ToString();

                    if (objProduct.UpdateByProductId(pInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
                else
                {
                    string extension = System.IO.Path.GetExtension(FileUpload1.FileName.Trim());

                    if( extension.ToLower() != ".jpg" && extension.ToLower() != ".png" && extension.ToLower() != ".gif" && extension.ToLower()!=".bmp")
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "reporttype", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的类型只能是JPG、PNG、GIF、BMP文件！',300,180,'提示');</script>");
                        return;
                    }

                    if (FileUpload1.PostedFile.ContentLength / 1024 > 300)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "report", "<script type='text/javascript'>var Alert=ymPrompt.alert;Alert('上传图片的大小不能超过300K！',300,180,'提示');</script>");
                        return;
                    }

                    // A new upload replaces the image name in the record with the name SaveImage
                    // returns.
                    pInfo.ProductImage = SaveImage(FileUpload1);

                    if (objProduct.UpdateByProductId(pInfo) > 0)
                    {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "40", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('产品信息修改成功！',300,180,'提示','back()');</script>");
                    }
                }
               
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRest_Click(object sender, EventArgs e)
        {
            // The redirect drops the query string, so the page reloads as a blank new-product form
            // even if a product was being edited.
            Response.Redirect("AddProduct.aspx");
        }
    }
}
