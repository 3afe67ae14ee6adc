using System.Windows.Forms;
namespace WebExternalKI
{
    public class FormCertificates : Form
    {
        /// <summary>
        /// The declarant picked on OK when the list is not edited.
        /// </summary>
        public ClassDeclarant Declarant;

        public FormCertificates(DeclarantType type, bool edit)
        {
        }
    }
}
