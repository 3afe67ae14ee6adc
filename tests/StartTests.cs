/*
 * Runs FormMain in a real message loop. A Forms timer fires once after 300 ms on the UI thread,
 * reads the certificate combo and the button captions, then clicks Закрыть, which must close and
 * dispose the window so Application.Run returns. The expectations follow
 * ClassEnginer.ExistsAndValidationCert: null means one notice in a disabled combo, otherwise one
 * entry per certificate.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsTheStoreCertificatesAndClosesOnZakryt()
        {
            Ui.Reset();
            using (Ui ui = new Ui())
            {
                FormMain main = new FormMain();
                string[] shown = null;
                bool comboEnabled = false;
                string[] buttons = null;
                Timer user = new Timer();
                user.Interval = 300;
                user.Tick += (s, e) =>
                {
                    // Stopped first so the tick runs once.
                    user.Stop();
                    ComboBox combo = (ComboBox)Ui.Field(main, "comboBoxCert");
                    shown = combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    comboEnabled = combo.Enabled;
                    buttons = new[] { "btnSend", "btnCheck", "btnExit" }.Select(n => ((Button)Ui.Field(main, n)).Text).ToArray();
                    Ui.Click(main, "btnExit");
                };
                user.Start();
                // Blocks until the window closes after the timer's click.
                Application.Run(main);

                X509Certificate2[] certs = ClassEnginer.ExistsAndValidationCert();
                if (certs == null)
                {
                    Assert.Equal(new[] { "Программа не нашла ни одной КСКП ЭП на данном компьютере" }, shown);
                    Assert.False(comboEnabled);
                }
                else
                {
                    Assert.Equal(certs.Select(c => new ClassEnginer(c).CertName), shown);
                    Assert.True(comboEnabled);
                }
                Assert.Equal(new[] { "Отправка", "Проверка", "Закрыть" }, buttons);
                Assert.Contains(" v1.0", main.Text);
                // Closing through Закрыть must also dispose the window.
                Assert.True(main.IsDisposed);
                Assert.Empty(ui.Unexpected);
            }
        }
    }
}
