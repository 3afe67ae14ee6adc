using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// An address editor for the hidden test item; no user reaches it, so it only keeps the
    /// address it is given.
    /// </summary>
    public class FormAddress : Form
    {
        public ClassAddress address;

        public FormAddress(ClassAddress address)
        {
            this.address = address;
        }
    }
}
