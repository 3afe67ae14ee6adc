/*
 * Signing and verification through FormMain's menus and through Sign directly. Folder writes files
 * whose content is based on their names into a new temp folder. Names lists a folder in ordinal
 * order so the expected arrays compare exactly. The menu tests answer file and folder dialogs
 * through Ui, then check the .sig files created and the messages shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    public class SignTests
    {
        const string Done = "Операция успешно завершена";

        static string Folder(params string[] names)
        {
            string dir = SchemaTests.Dir();
            foreach (string name in names)
                File.WriteAllText(Path.Combine(dir, name), "содержимое " + name);
            return dir;
        }

        static string[] Names(string dir)
        {
            // Ordinal order keeps a.txt.sig right after a.txt regardless of culture.
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void SignFileWithTheSelectedCertificateAndFolderFiles()
        {
            string dir = Folder("a.txt", "b.xml", "c.pdf");
            using (Ui ui = new Ui())
            {
                Ui.Reset();
                using (FormMain main = new FormMain())
                {
                    ui.Messages.Clear();
                    ui.File(Path.Combine(dir, "a.txt"));
                    Ui.Click(main, "signFileToolStripMenuItem");
                    // Signing one file adds only its .sig.
                    Assert.Equal(new[] { "a.txt", "a.txt.sig", "b.xml", "c.pdf" }, Names(dir));
                    ui.Folder(dir);
                    // Signing the folder adds .sig for b.xml and c.pdf; a.txt keeps a single .sig
                    // and no .sig.sig appears.
                    Ui.Click(main, "signPathToolStripMenuItem");
                }
                Assert.Equal(new[] { Done, Done }, ui.Messages);
                Assert.Equal(new[] { "a.txt", "a.txt.sig", "b.xml", "b.xml.sig", "c.pdf", "c.pdf.sig" }, Names(dir));
                Assert.Empty(ui.Unexpected);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SignFileWithoutSelectionPicksACertificate()
        {
            string dir = Folder("a.txt");
            using (Ui ui = new Ui())
            {
                CertTests.WithoutName(ui);
                using (FormMain main = new FormMain())
                {
                    ui.Messages.Clear();
                    // With no certificate selected, the menu first opens FormSelectCert, so its OK
                    // step is queued before the file answer.
                    ui.Then<FormSelectCert>(f => Ui.Click(f, "btnOK")).File(Path.Combine(dir, "a.txt"));
                    Ui.Click(main, "signFileToolStripMenuItem");
                }
                Assert.Equal(new[] { Done }, ui.Messages);
                Assert.Equal(new[] { "a.txt", "a.txt.sig" }, Names(dir));
                Assert.Empty(ui.Unexpected);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void VerifyFileSignatureFromTheMenu()
        {
            X509Certificate2 cert = CertTests.Demo;
            string dir = Folder("signed.txt", "changed.txt", "unsigned.txt");
            Sign.SignFile(cert, Path.Combine(dir, "signed.txt"));
            Sign.SignFile(cert, Path.Combine(dir, "changed.txt"));
            // Appending after signing makes the data differ from what was signed.
            File.AppendAllText(Path.Combine(dir, "changed.txt"), "!");
            using (Ui ui = new Ui())
            {
                Ui.Reset();
                using (FormMain main = new FormMain())
                {
                    ui.Messages.Clear();
                    // A .sig file, a data file changed after signing, and a file never signed.
                    foreach (string name in new[] { "signed.txt.sig", "changed.txt", "unsigned.txt" })
                    {
                        ui.File(Path.Combine(dir, name));
                        Ui.Click(main, "verifyFileToolStripMenuItem");
                    }
                }
                Assert.Equal(3, ui.Messages.Count);
                // The validity period is printed with the certificate's own dates to the minute.
                string period = string.Format("Действителен с {0:dd.MM.yyyy HH:mm} по {1:dd.MM.yyyy HH:mm}", cert.NotBefore, cert.NotAfter);
                foreach (string part in new[] { "Владелец сертификата: Иванов Иван Иванович", "СНИЛС: 12345678901", "Серийный номер: " + cert.SerialNumber, period, "Подпись действительна" })
                    Assert.Contains(part, ui.Messages[0]);
                Assert.Contains("Подпись недействительна: файл изменён после подписания", ui.Messages[1]);
                Assert.Matches("^Файл подписи .* не найден$", ui.Messages[2]);
                // Verification leaves the signer's certificate in CertPath, named by thumbprint,
                // and nothing else.
                Assert.Equal(new[] { cert.Thumbprint + ".cer" }, Names(ClassMSF.CertPath));
                Assert.Empty(ui.Unexpected);
            }
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("a.txt", "", true)]
        [InlineData("a.txt", "изменён", false)]
        [InlineData("b.txt", "", false)]
        [InlineData("a.txt.sig", "удалён", false)]
        public void VerifyFileSignatureIsOkOnlyForUnchangedSignedData(string name, string change, bool expected)
        {
            string dir = Folder("a.txt", "b.txt");
            string data = Path.Combine(dir, "a.txt");
            Sign.SignFile(CertTests.Demo, data);
            if (change == "изменён") File.WriteAllText(data, "другое");
            // Cases: unchanged data is valid; rewritten data, an unsigned b.txt, or a .sig whose
            // data was deleted are not.
            if (change == "удалён") File.Delete(data);
            // The flag starts opposite to the expected value, so the assertion proves the method
            // set it.
            bool ok = !expected;
            string text = Sign.VerifyFileSignature(Path.Combine(dir, name), dir, ref ok);
            Assert.Equal(expected, ok);
            Assert.Equal(expected, text.EndsWith("Подпись действительна"));
            Directory.Delete(dir, true);
        }
    }
}
