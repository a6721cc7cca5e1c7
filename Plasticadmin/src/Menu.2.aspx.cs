/*
 * Sends menu.xml from this page's folder as an XML response instead of rendering the page: Clear
 * drops any buffered output, and End stops the request after the write.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace Plastic.admin
{
    public partial class Menu : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Clear();
            StreamReader sr = new StreamReader(Server.MapPath("menu.xml"));
            Response.ContentType = "application/xml";
            Response.Write(sr.ReadToEnd());
            sr.Close();
            Response.End();
         }
    }
}
