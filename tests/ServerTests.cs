/*
 * Runs the access check and the server data through FormMain and ClassMSF against a live MariaDB.
 * Choose builds the main window and selects the first certificate, which starts the check. Sql
 * runs statements through the mariadb client as the server's administrator. Shell requires every
 * process to exit with 0 and returns its trimmed output. Tests that change the server undo it in
 * finally blocks: the stop test runs start.sh again, and the version test deletes the rows it
 * inserted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    /// <summary>
    /// The access check and the server data against the MariaDB stand-in, which the README's test
    /// command starts (stubs/server/start.sh). Access is never given.
    /// </summary>
    public class ServerTests
    {
        // The end of every refusal: the question whether to open the program's site.
        internal const string Pay = @"\nПерейти на сайт .+\?$";

        [Fact]
        public void ChoosingTheCertificateRunsTheCheckThatRefusesAndOffersThePaymentPage()
        {
            FormMain main = Choose(out Ui ui);
            // With access refused, the title shows an empty access date.
            Assert.EndsWith(" v1.0 (доступ до )", main.Text);
            Assert.Matches(@"^Доступ ограничен\. Для оплаты доступа перейдите на сайт .+\." + Pay, Assert.Single(ui.Messages));
            Assert.Null(Ui.Field(main, "Enginer"));
            Assert.True(ClassMSF.GetCCSEmpty());
            Assert.Equal("", ClassMSF.End());
            main.Dispose();
        }

        [Fact]
        public void WithTheServerStoppedTheRefusalShowsTheConnectionError()
        {
            // Stops the server; the finally block starts it again for the other tests.
            Shell("mariadb-admin", "shutdown");
            try
            {
                FormMain main = Choose(out Ui ui);
                Assert.Matches(@"^Unable to connect to any of the specified MySQL hosts\." + Pay, Assert.Single(ui.Messages));
                Assert.False(ClassMSF.TestMySqlConnection());
                // Disconnect reports true even though no connection could be made.
                Assert.True(ClassMSF.Disconnect());
                main.Dispose();
            }
            finally
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs/server/start.sh"))) dir = Path.GetDirectoryName(dir);
                Shell("bash", Path.Combine(dir, "stubs/server/start.sh"));
            }
        }

        [Fact]
        public void BehindAccessThePersonIsSavedTheAddressLoadedAndANewerVersionShown()
        {
            FormMain main = Choose(out Ui ui);
            ClassEnginer enginer = new ClassEnginer(CertTests.Demo);
            // Removes any earlier row, so the first save must insert it.
            Sql("DELETE FROM persons WHERE num = '" + enginer.NUM + "'");
            Assert.Equal("", ClassMSF.CreateCC(enginer.NUM));
            Assert.True(ClassMSF.GetCCSEmpty());
            Assert.True(ClassMSF.TestMySqlConnection());

            // One row as tab-separated text; the last column prints 1 when saved is today.
            string row = "SELECT fullname, email, phone, version, DATE(saved) = CURDATE() FROM persons WHERE num = '" + enginer.NUM + "'";
            enginer.Phone = "111";
            enginer.SaveAsPeson();
            Assert.Equal(enginer.FullName + "\t" + enginer.Email + "\t111\t1.0.0.0\t1", Sql(row));
            enginer.Phone = "222";
            // A second save must update the same row: a second row would add a second output line
            // and fail the comparison.
            enginer.SaveAsPeson();
            Assert.Equal(enginer.FullName + "\t" + enginer.Email + "\t222\t1.0.0.0\t1", Sql(row));

            // Cleared so that TableRosreestr must set it from the server.
            ClassMSF.RosreestrUrl = "";
            ClassMSF.TableRosreestr();
            Assert.Equal("http://127.0.0.1:8095/", ClassMSF.RosreestrUrl);

            MenuStrip menu = (MenuStrip)Ui.Field(main, "menuStrip1");
            MethodInfo check = typeof(FormMain).GetMethod("CheckNewVersion", BindingFlags.Instance | BindingFlags.NonPublic);
            string version;
            try
            {
                // As text 1.0.0.9 would be the newest.
                Sql("INSERT INTO versions VALUES ('1.0.0.9'), ('1.0.0.10')");
                Assert.True(ClassMSF.NewVersion(out version));
                Assert.Equal("1.0.0.10", version);
                check.Invoke(main, null);
                ToolStripItem item = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Доступна новая версия 1.0.0.10");
                Assert.Equal(Color.Red, item.ForeColor);

                Sql("DELETE FROM versions WHERE version IN ('1.0.0.9', '1.0.0.10'); INSERT INTO versions VALUES ('1.0'), ('0.9.12')");
                Assert.False(ClassMSF.NewVersion(out version));
                check.Invoke(main, null);
                Assert.DoesNotContain(item, menu.Items.Cast<ToolStripItem>());
            }
            finally
            {
                Sql("DELETE FROM versions WHERE version IN ('1.0.0.9', '1.0.0.10', '1.0', '0.9.12')");
            }

            Assert.True(ClassMSF.Disconnect());
            // A second Disconnect also returns true; afterwards the connection test and NewVersion
            // both fail.
            Assert.True(ClassMSF.Disconnect());
            Assert.False(ClassMSF.TestMySqlConnection());
            Assert.False(ClassMSF.NewVersion(out version));
            main.Dispose();
        }

        // The main window with the demo certificate chosen; its data come from the certificate.
        static FormMain Choose(out Ui ui)
        {
            Ui.Reset();
            using (ui = new Ui())
            {
                FormMain main = new FormMain();
                ComboBox combo = (ComboBox)Ui.Field(main, "comboBoxCert");
                // Choosing the first certificate runs the access check; the index is set only when
                // it differs, as setting the same index raises no SelectedIndexChanged.
                if (combo.SelectedIndex != 0) combo.SelectedIndex = 0;
                Assert.Empty(ui.Unexpected);
                return main;
            }
        }

        // The maker's side: the server's administrator through the mariadb client.
        static string Sql(string sql)
        {
            // -N drops column names and -B gives tab-separated rows, so a single value comes back
            // as plain text.
            return Shell("mariadb", "-N -B webexternalki -e \"" + sql + "\"");
        }

        static string Shell(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Output is read to the end before WaitForExit so a full pipe cannot stall the
                // child.
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }
    }
}
