using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormSelectReq : Form
    {
        public ClassRequestTemp Request;

        public FormSelectReq(ClassEnginer enginer)
        {
        }
    }
}
