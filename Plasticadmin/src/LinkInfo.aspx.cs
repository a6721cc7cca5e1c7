/*
 * Shows and saves one set of contact details. The first load copies the stored record's six fields
 * into text boxes, and submit copies the boxes back into a new object passed to UpdateLink. Values
 * are saved exactly as typed, with no trimming or empty checks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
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

            // Created on every request, including postbacks, because btnSubmit_Click needs it.
            objSuggest = new SuggestInfoBLL(Server.MapPath("../database/#%#.asa"));
            if (!this.Page.IsPostBack)
            {
                // This QueryInfo call takes no argument and returns a single record rather than a
                // list.
                SuggestInfo sug=objSuggest.QueryInfo();
                this.txtAddress.Text = sug.CompanyAddress;
                this.txtEmail.Text = sug.Email;
                this.txtFax.Text = sug.Fax;
                this.txtPhone.Text = sug.LinkPhone;
                this.txtWebsite.Text = sug.Website;
                this.txtZipCode.Text = sug.ZipCode;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            SuggestInfo sug = new SuggestInfo();
            sug.CompanyAddress = this.txtAddress.Text;
            sug.Email = this.txtEmail.Text;
            sug.Fax = this.txtFax.Text;
            sug.LinkPhone = this.txtPhone.Text;
            sug.Website = this.txtWebsite.Text;
            sug.ZipCode = this.txtZipCode.Text;
            // No message is shown when zero rows are updated.
            if (objSuggest.UpdateLink(sug) > 0)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "suggest", "<script type='text/javascript'>var Alert=ymPrompt.succeedInfo;Alert('联系方式修改成功！',300,180,'提示');</script>");
            }
        }

        protected void btnRest_Click(object sender, EventArgs e)
        {
            // Reloading the page discards unsaved edits and refills the boxes from the stored
            // values.
            Response.Redirect("LinkInfo.aspx");
        }
    }
}
