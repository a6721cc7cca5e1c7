/*
 * Edits six site settings stored as nodes in Manager.xml. Bind reads list positions 0 to 5 into
 * the text boxes. Submit writes each box back through UpdateNode using the strings "1" to "6", so
 * each string is one higher than the list position it was read from. Bind then runs again so the
 * form shows what was saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Common;

namespace SolleTra.admin
{
    public class Manager : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtKeyword;
        protected System.Web.UI.WebControls.TextBox txtDre;
        protected System.Web.UI.WebControls.TextBox txtbeian;
        protected System.Web.UI.WebControls.TextBox txtQQ;
        protected System.Web.UI.WebControls.TextBox txtQQName;
        protected System.Web.UI.WebControls.Button btnSubmit;

        /// <summary>
        /// The XML helper is created with the page, so each request gets its own instance.
        /// </summary>
        HandlXML objHand = new HandlXML();

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "1", "<script>CreateInfo(10);</script>");
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }

        private void Bind()
        {
            // The file needs at least six nodes, or the indexing below throws.
            List<ImageXML> nodes = objHand.GetNode(Server.MapPath("../Manager.xml"));
            txtName.Text = nodes[0].ImageName.ToString();
            txtKeyword.Text = nodes[1].ImageName.ToString();
            txtDre.Text = nodes[2].ImageName.ToString();
            txtQQ.Text = nodes[3].ImageName.ToString();
            txtQQName.Text = nodes[4].ImageName.ToString();
            txtbeian.Text = nodes[5].ImageName.ToString();
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The order and keys must stay in step with Bind. For example, txtQQ is read from
            // position 3 and written with "4".
            objHand.UpdateNode(Server.MapPath("../Manager.xml"), txtName.Text, "1");
            objHand.UpdateNode(Server.MapPath("../Manager.xml"), txtKeyword.Text, "2");
            objHand.UpdateNode(Server.MapPath("../Manager.xml"), txtDre.Text, "3");
            objHand.UpdateNode(Server.MapPath("../Manager.xml"), txtQQ.Text, "4");
            objHand.UpdateNode(Server.MapPath("../Manager.xml"), txtQQName.Text, "5");
            objHand.UpdateNode(Server.MapPath("../Manager.xml"), txtbeian.Text, "6");
            // Rereading after the writes shows the stored values rather than the posted ones.
            Bind();
        }
    }
}
