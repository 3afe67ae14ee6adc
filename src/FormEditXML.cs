using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// The XML view of a plan's package. Its menu items are hidden and disabled, so no user
    /// reaches it: only the build needs it.
    /// </summary>
    public class FormEditXML : Form
    {
        public FormEditXML(ReqType type, string zip)
        {
        }
    }
}
