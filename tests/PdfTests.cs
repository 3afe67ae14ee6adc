/*
 * Checks FormMain's PDF compression and merge commands on small PDFs written by hand. Pdf builds
 * five objects (catalog, page tree, one page, its content stream and a Helvetica font) and records
 * each object's offset in the xref table as it appends it, so the table matches the file. The
 * input and output paths reach FormMain through ui.File before the menu click. The merge result is
 * read back with the external pdftotext tool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace WebExternalKI.Tests
{
    public class PdfTests
    {
        /// <summary>
        /// A one-page PDF showing the word the given number of times, its content not compressed.
        /// </summary>
        static string Pdf(string dir, string name, string word, int times = 1)
        {
            // Every repeat draws the word at the same spot, so 5000 repeats give a long, highly
            // repetitive stream, and times 0 gives an empty one.
            string content = string.Concat(Enumerable.Repeat("BT /F1 24 Tf 50 150 Td (" + word + ") Tj ET\n", times));
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 300] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            // The table starts with the free entry for object 0, which is why "0 6" covers six
            // entries for five objects.
            StringBuilder xref = new StringBuilder("xref\n0 6\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                // Lengths count bytes here because the text is written as ASCII. D10 pads to the
                // ten digits an entry needs; for example, the first object starts after
                // "%PDF-1.4\n" and gets 0000000009.
                xref.AppendFormat("{0:D10} 00000 n \n", pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            // The arguments are evaluated before appending, so pdf.Length is the offset of the
            // "xref" keyword, which startxref must point to.
            pdf.AppendFormat("{0}trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", xref, pdf.Length);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        [Fact]
        public void CompressKeepsTheSmallerRestoresTheOthersAndReportsAllInOneSummary()
        {
            string dir = SchemaTests.Dir();
            string big = Pdf(dir, "big.pdf", "Szhatie", 5000);
            string tiny = Pdf(dir, "tiny.pdf", "", 0);
            string broken = Path.Combine(dir, "broken.pdf");
            File.WriteAllText(broken, "not a PDF");
            // The original bytes are kept so the test can check which files were restored
            // unchanged.
            byte[][] before = new[] { big, tiny, broken }.Select(File.ReadAllBytes).ToArray();
            using (Ui ui = new Ui())
            {
                using (FormMain main = new FormMain())
                {
                    ui.Messages.Clear();
                    ui.File(big, tiny, broken);
                    Ui.Click(main, "compressPdfToolStripMenuItem");
                }
                // A single message is expected, with one line per file in input order: big is
                // compressed with k below 1, tiny is cancelled, and broken fails.
                Assert.Matches("^" + Regex.Escape(big) + @" \(Cжатие k = 0[.,]\d\d\)\r?\n" + Regex.Escape(tiny) + @" \(Отмена k = \d[.,]\d\d\)\r?\n" +
                    Regex.Escape(broken) + @" \(Ошибка сжатия\)\r?\n$", ui.Messages.Single());
                Assert.Empty(ui.Unexpected);
            }
            // The backup holds the original bytes of big, and the compressed file must be under
            // half its size.
            Assert.Equal(before[0], File.ReadAllBytes(big + ".bak"));
            Assert.True(new FileInfo(big).Length < before[0].Length / 2);
            // The cancelled and the failed files must be left exactly as they were.
            Assert.Equal(before[1], File.ReadAllBytes(tiny));
            Assert.Equal(before[2], File.ReadAllBytes(broken));
            // Ordinal sorting keeps the expected order fixed; only big gets a .bak, and no other
            // file is left behind.
            Assert.Equal(new[] { "big.pdf", "big.pdf.bak", "broken.pdf", "tiny.pdf" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MergeWritesThePagesOfTheInputsInTheirOrder()
        {
            string dir = SchemaTests.Dir();
            string output = Path.Combine(dir, "Объединённый.pdf");
            using (Ui ui = new Ui())
            {
                using (FormMain main = new FormMain())
                {
                    ui.Messages.Clear();
                    // The inputs are passed as b, c, a, which is not alphabetical order, so the
                    // page order shows the merge keeps the given order. The second File supplies
                    // the output path.
                    ui.File(Pdf(dir, "b.pdf", "Pervyi"), Pdf(dir, "c.pdf", "Vtoroi"), Pdf(dir, "a.pdf", "Tretii")).File(output);
                    Ui.Click(main, "unitePdfToolStripMenuItem");
                }
                Assert.Equal(new[] { "Готово!" }, ui.Messages);
                Assert.Empty(ui.Unexpected);
            }
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + output + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // pdftotext separates pages with form feeds; empty pieces, such as the one after
                // the last page, are dropped.
                string[] pages = p.StandardOutput.ReadToEnd().Split('\f').Select(s => s.Trim()).Where(s => s != "").ToArray();
                Assert.Equal(new[] { "Pervyi", "Vtoroi", "Tretii" }, pages);
            }
            Directory.Delete(dir, true);
        }
    }
}
