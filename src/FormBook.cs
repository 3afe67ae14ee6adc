using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormBook : Form
    {
        public ClassBook book;

        public FormBook(ClassBook book)
        {
        }
    }
}
