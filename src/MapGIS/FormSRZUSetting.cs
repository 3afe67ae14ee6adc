using System.Windows.Forms;

namespace MapGIS
{
    /// <summary>
    /// The settings of a new scheme on a KPT. Its menu items are hidden and disabled, so no user
    /// reaches it: only the build needs it.
    /// </summary>
    public class FormSRZUSetting : Form
    {
        public FormSRZUSetting()
        {
        }
    }
}
