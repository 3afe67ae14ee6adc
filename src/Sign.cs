/*
 * Makes and checks detached CMS signatures, each stored beside its file as file plus ".sig".
 * SignFile signs one file's bytes, and SignFiles calls it for each non-.sig file at the top level
 * of a folder. VerifyFileSignature rebuilds the content from the data file, decodes the .sig
 * against it and reports on each signer. Failures are logged through ClassMSF.WriteError and
 * become false or an error text rather than being thrown.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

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
                // The detached flag keeps the file's bytes out of the encoded signature, so
                // verifying later needs the data file beside the .sig.
                SignedCms cms = new SignedCms(new ContentInfo(File.ReadAllBytes(file)), true);
                // With silent set to false, the platform may prompt the user, for example for the
                // key's PIN.
                cms.ComputeSignature(new CmsSigner(cert), false);
                // An existing .sig for the same file is overwritten.
                File.WriteAllBytes(file + ".sig", cms.Encode());
                return true;
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("SignFile", e);
                return false;
            }
        }

        /// <summary>
        /// Signs every file of the folder except the .sig files; true only when all were signed.
        /// </summary>
        public static bool SignFiles(X509Certificate2 cert, string folder)
        {
            try
            {
                bool all = true;
                foreach (string file in Directory.GetFiles(folder))
                {
                    // Skipping .sig files keeps a rerun from signing the signatures themselves. A
                    // failure on one file does not stop the others; it only makes the result
                    // false.
                    if (!file.EndsWith(".sig", StringComparison.OrdinalIgnoreCase) && !SignFile(cert, file)) all = false;
                }
                return all;
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("SignFiles", e);
                return false;
            }
        }

        /// <summary>
        /// Verifies the detached signature of a file (given as the data file or its .sig), saves
        /// each signer's certificate into certPath and returns the text to show; ok is true only
        /// when every signature is valid.
        /// </summary>
        public static string VerifyFileSignature(string file, string certPath, ref bool ok)
        {
            ok = false;
            bool isSig = file.EndsWith(".sig", StringComparison.OrdinalIgnoreCase);
            // Both spellings lead to the same pair: "a.pdf.sig" gives data "a.pdf", and "a.pdf"
            // gives sig "a.pdf.sig".
            string data = isSig ? file.Substring(0, file.Length - 4) : file;
            string sig = isSig ? file : file + ".sig";
            if (!File.Exists(sig)) return string.Format("Файл подписи {0} не найден", sig);
            if (!File.Exists(data)) return string.Format("Подписанный файл {0} не найден", data);
            try
            {
                SignedCms cms = new SignedCms(new ContentInfo(File.ReadAllBytes(data)), true);
                cms.Decode(File.ReadAllBytes(sig));
                StringBuilder text = new StringBuilder(string.Format("Файл: {0}", data));
                // A signature with no signers counts as not valid, so ok stays false even though
                // no error text is shown.
                bool all = cms.SignerInfos.Count > 0;
                foreach (SignerInfo signer in cms.SignerInfos)
                {
                    X509Certificate2 cert = signer.Certificate;
                    text.AppendLine().AppendLine();
                    if (cert == null)
                    {
                        text.Append("Сертификат подписанта в подписи отсутствует, подпись не проверена");
                        all = false;
                        continue;
                    }
                    // The file is named by the thumbprint, so the same signer saved again
                    // overwrites it. If certPath does not exist, the whole check falls to the
                    // outer catch.
                    File.WriteAllBytes(Path.Combine(certPath, cert.Thumbprint + ".cer"), cert.Export(X509ContentType.Cert));
                    string[] holder = ClassEnginer.Holder(ClassEnginer.ParseSubject(cert));
                    text.AppendLine("Владелец сертификата: " + holder[0]);
                    if (holder[1] != string.Empty) text.AppendLine("СНИЛС: " + holder[1]);
                    if (holder[2] != string.Empty) text.AppendLine("ОГРН: " + holder[2]);
                    text.AppendLine("Серийный номер: " + cert.SerialNumber);
                    text.AppendLine(string.Format("Действителен с {0:dd.MM.yyyy HH:mm} по {1:dd.MM.yyyy HH:mm}", cert.NotBefore, cert.NotAfter));
                    try
                    {
                        // Passing true checks only the signature, not the certificate's chain or
                        // trust. The certificate's dates are printed above for the reader instead.
                        signer.CheckSignature(true);
                        text.Append("Подпись действительна");
                    }
                    catch (CryptographicException)
                    {
                        text.Append("Подпись недействительна: файл изменён после подписания или подпись повреждена");
                        all = false;
                    }
                }
                ok = all;
                return text.ToString();
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("VerifyFileSignature", e);
                return "Ошибка проверки подписи: " + e.Message;
            }
        }
    }
}
