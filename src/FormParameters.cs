using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormParameters : Form
    {
        public ClassEnginer enginer;

        public FormParameters(ClassEnginer enginer)
        {
        }
    }
}
