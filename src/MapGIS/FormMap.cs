using System.Windows.Forms;
namespace MapGIS.Engine
{
    public class FormMap : Form
    {
    }
}
