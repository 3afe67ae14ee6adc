using System.Drawing;
using System.IO;

namespace WebExternalKI.Properties
{
    /// <summary>
    /// The program's icons, embedded from the Resources folder. Both are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Icon _512
        {
            get { return LoadIcon("512.ico"); }
        }

        internal static Icon _64_1
        {
            get { return LoadIcon("64_1.ico"); }
        }

        private static Icon LoadIcon(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("WebExternalKI.Resources." + name))
            {
                return new Icon(stream);
            }
        }
    }
}
