using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormEditXML : Form
    {
        public FormEditXML(ReqType type, string zip)
        {
        }
    }
}
