/*
 * Reads the site title, keywords and description from Manager.xml next to this page into public
 * strings that the markup writes out.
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

namespace SolleTra
{
    public partial class _Default : System.Web.UI.Page
    {
        public string title = null;
        public string keyword = null;
        public string description = null;
        protected void Page_Load(object sender, EventArgs e)
        {      
            //-----------------元标记信息-----------------
            HandlXML hand = new HandlXML();

            // The path is relative to this page's own folder, whereas the admin master page reads
            // ../Manager.xml; fewer than three nodes make the indexing below throw.
            List<ImageXML> nodes = hand.GetNode(Server.MapPath("Manager.xml"));

            title = nodes[0].ImageName.ToString();

            // keyword and description hold complete meta tags rather than bare values, so the
            // markup can print them as they are.
            keyword = "<meta content='" + nodes[1].ImageName.ToString() + "' name='keywords' />";


            description = "<meta content='" + nodes[2].ImageName.ToString() + "' name='description' />";
            //---------------------------------------------
            
        }
    }
}
