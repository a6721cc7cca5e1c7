/*
 * Returns the contents of menu.xml as an XML response instead of rendering the page. The buffer is
 * cleared first so no page markup comes before the file, and Response.End stops processing after
 * it is written.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;


namespace Plastic.admin
{
    public class Menu : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Clear();

            StreamReader reader = new StreamReader(Server.MapPath("menu.xml"));

            Response.ContentType = "application/xml";

            Response.Write(reader.ReadToEnd());

            // The reader is closed before Response.End because End aborts the request, so no code
            // after it runs.
            reader.Close();

            Response.End();
        }
    }
}
