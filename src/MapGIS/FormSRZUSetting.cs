using System.Windows.Forms;
namespace MapGIS
{
    public class FormSRZUSetting : Form
    {
    }
}
