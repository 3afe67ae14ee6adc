
namespace WebExternalKI
{
    public class XMLValidation
    {
        public bool Error = true;
        public string Message = string.Empty;

        public XMLValidation(string xmlPath, string schema)
        {
        }
    }
}
