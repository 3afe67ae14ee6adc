using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormSelectCert : Form
    {
        public X509Certificate2 Cert;

        public FormSelectCert(X509Certificate2[] certs)
        {
        }
    }
}
