using System.Windows.Forms;
using WebExternalKI;

namespace WebClient
{
    public class FrmWebClientEvents : Form
    {
        public FrmWebClientEvents(ClassEnginer enginer)
        {
        }
    }
}
