using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormAddress : Form
    {
        public ClassAddress address;

        public FormAddress(ClassAddress address)
        {
        }
    }
}
