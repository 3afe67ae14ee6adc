using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormDopDocs : Form
    {
        public ClassRequestTemp Request;

        public FormDopDocs(ClassEnginer enginer, ReqType type)
        {
        }
    }
}
