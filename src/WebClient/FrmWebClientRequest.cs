using System.Windows.Forms;
using WebExternalKI;

namespace WebClient
{
    public class FrmWebClientRequest : Form
    {
        public ClassEnginer Enginer;

        public FrmWebClientRequest(ClassEnginer enginer, ClassRequestTemp request)
        {
            Enginer = enginer;
        }
    }
}
