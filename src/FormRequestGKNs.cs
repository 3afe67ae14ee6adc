using System.Collections.Generic;
using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormRequestGKNs : Form
    {
        public List<ClassRequestTemp> reqs = new List<ClassRequestTemp>();

        public FormRequestGKNs(ClassEnginer enginer)
        {
        }
    }
}
