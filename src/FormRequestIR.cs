using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormRequestIR : Form
    {
        public ClassRequestTemp Request;

        public FormRequestIR(ClassEnginer enginer)
        {
        }
    }
}
