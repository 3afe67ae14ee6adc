using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace WebExternalKI
{
    /// <summary>
    /// Detached CMS signatures of files, kept beside them as file + ".sig".
    /// </summary>
    public static class Sign
    {
        public static bool SignFile(X509Certificate2 cert, string file)
        {
            try
            {
                SignedCms cms = new SignedCms(new ContentInfo(File.ReadAllBytes(file)), true);
                cms.ComputeSignature(new CmsSigner(cert), false);
                File.WriteAllBytes(file + ".sig", cms.Encode());
                return true;
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("SignFile", e);
                return false;
            }
        }

        public static bool SignFiles(X509Certificate2 cert, string folder)
        {
            return false;
        }

        public static string VerifyFileSignature(string file, string certPath, ref bool ok)
        {
            ok = false;
            return string.Empty;
        }
    }
}
