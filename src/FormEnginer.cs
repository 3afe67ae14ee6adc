using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormEnginer : Form
    {
        public ClassEnginer enginer;

        public FormEnginer(ClassEnginer enginer)
        {
        }
    }
}
