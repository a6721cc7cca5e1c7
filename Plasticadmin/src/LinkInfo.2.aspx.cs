/*
 * Edits the single contact-information record. The first GET fills six text boxes from
 * SuggestInfoBLL.QueryInfo(), and submit copies them into a new SuggestInfo and passes it to
 * UpdateLink. The BLL is recreated in Page_Load before the click handler runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using BLL;

namespace Plastic.admin
{
    public partial class LinkInfo : System.Web.UI.Page
    {
        private SuggestInfoBLL objSuggest = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "5", "<script>CreateInfo(0);</script>");
            objSuggest = new SuggestInfoBLL(Server.MapPath("../database/Admin.mdb"));
            // Fills the boxes only on first load; doing it on a postback would overwrite the
            // user's edits before btnSubmit_Click reads them.
            if (!this.Page.IsPostBack)
            {
                SuggestInfo objInfo = objSuggest.QueryInfo();
                txtAddress.Text = objInfo.CompanyAddress;
                txtEmail.Text = objInfo.Email;
                txtFax.Text = objInfo.Fax;
                txtPhone.Text = objInfo.LinkPhone;
                txtWebsite.Text = objInfo.Website;
                txtZipCode.Text = objInfo.ZipCode;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Values are taken untrimmed and unchecked, so empty boxes are saved as empty strings.
            SuggestInfo model = new SuggestInfo();
            model.CompanyAddress = txtAddress.Text;
            model.Email = txtEmail.Text;
            model.Fax = txtFax.Text;
            model.LinkPhone = txtPhone.Text;
            model.Website = txtWebsite.Text;
            model.ZipCode = txtZipCode.Text;
            // The success alert appears only when at least one row is reported changed; otherwise
            // the page re-renders silently.
            if (objSuggest.UpdateLink(model) > 0)
            {
                string script = "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('联系方式修改成功！',300,180,'提示');</script>";
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", script);
            }
        }

        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Reloads the page to discard edits and refill the boxes from the database.
            Response.Redirect("LinkInfo.aspx");
        }
    }
}
