using System.Windows.Forms;
namespace WebExternalKI
{
    public class AboutBox1 : Form
    {
    }
}
