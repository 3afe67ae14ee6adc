using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Ghostscript
{
    /// <summary>
    /// Compresses and merges PDF files with Ghostscript's pdfwrite device through its C API.
    /// Under Mono the program's config maps gsdll32.dll to libgs.so.10.
    /// </summary>
    public class PDFConvert
    {
        const string GsDll = "gsdll32.dll";
        const int ErrorQuit = -101;

        [DllImport(GsDll)]
        static extern int gsapi_new_instance(out IntPtr instance, IntPtr callerHandle);

        [DllImport(GsDll)]
        static extern int gsapi_init_with_args(IntPtr instance, int argc, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] argv);

        [DllImport(GsDll)]
        static extern int gsapi_exit(IntPtr instance);

        [DllImport(GsDll)]
        static extern void gsapi_delete_instance(IntPtr instance);

        /// <summary>
        /// Writes input to output at /ebook settings; options adds further switches.
        /// </summary>
        public bool Compress(string input, string output, string options)
        {
            List<string> args = new List<string> { "-dPDFSETTINGS=/ebook" };
            if (!String.IsNullOrEmpty(options))
                args.AddRange(options.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            args.Add("-sOutputFile=" + output);
            args.Add(input);
            return Run(args, output);
        }

        /// <summary>
        /// Writes the pages of the inputs, in their order, into output.
        /// </summary>
        public bool Merge(string[] inputs, string output)
        {
            List<string> args = new List<string> { "-sOutputFile=" + output };
            args.AddRange(inputs);
            return Run(args, output);
        }

        bool Run(List<string> args, string output)
        {
            // The first argument is the program name, which Ghostscript skips. The strings are
            // marshalled as ANSI char*: the code page on Windows, UTF-8 under Mono.
            args.InsertRange(0, new[] { "gs", "-dBATCH", "-dNOPAUSE", "-dSAFER", "-sDEVICE=pdfwrite" });
            IntPtr instance;
            if (gsapi_new_instance(out instance, IntPtr.Zero) < 0) return false;
            int code;
            try
            {
                code = gsapi_init_with_args(instance, args.Count, args.ToArray());
                int exit = gsapi_exit(instance);
                if (code == 0 || code == ErrorQuit) code = exit;
            }
            finally
            {
                gsapi_delete_instance(instance);
            }
            return code == 0 && File.Exists(output);
        }
    }
}
