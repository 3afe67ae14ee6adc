
namespace Ghostscript
{
    public class PDFConvert
    {
        public bool Compress(string input, string output, string options)
        {
            return false;
        }

        public bool Merge(string[] inputs, string output)
        {
            return false;
        }
    }
}
