using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormRequestKV : Form
    {
        public ClassRequestTemp Request;

        public FormRequestKV(ClassEnginer enginer)
        {
        }
    }
}
