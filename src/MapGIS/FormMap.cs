using System.Windows.Forms;

namespace MapGIS.Engine
{
    /// <summary>
    /// The map of a scheme on a KPT. Its menu items are hidden and disabled, so no user reaches
    /// it: only the build needs it.
    /// </summary>
    public class FormMap : Form
    {
        public FormMap()
        {
        }
    }
}
