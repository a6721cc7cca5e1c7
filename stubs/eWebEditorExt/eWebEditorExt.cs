// Stand-in for the eWebEditorExt rich-text editor control, which has no package: a multi-line
// text box that posts back its text. The pages only use its Text property.
using System.Web.UI.WebControls;

namespace eWebEditorExt.UI
{
    public class eWebEditorExt : TextBox
    {
        public eWebEditorExt()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
