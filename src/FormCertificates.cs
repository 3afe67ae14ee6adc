using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormCertificates : Form
    {
        public FormCertificates(DeclarantType type, bool edit)
        {
        }
    }
}
