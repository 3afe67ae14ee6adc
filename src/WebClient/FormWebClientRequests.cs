using System.Collections.Generic;
using System.Windows.Forms;
using WebExternalKI;

namespace WebClient
{
    public class FormWebClientRequests : Form
    {
        public ClassEnginer Enginer;

        public FormWebClientRequests(ClassEnginer enginer, List<ClassRequestTemp> reqs)
        {
            Enginer = enginer;
        }
    }
}
