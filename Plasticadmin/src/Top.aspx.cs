/*
 * Backs a page whose Page_Load does nothing, adding no server-side behaviour.
 */
using System;

namespace Plastic.admin
{
    public partial class Top : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
