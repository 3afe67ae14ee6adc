/*
 * Tests how FormMain, FormEnginer and FormParameters handle the user data and parameters of the
 * first certificate returned by ClassEnginer.ExistsAndValidationCert. WithoutName resets the
 * harness, builds and disposes one FormMain, and then saves that certificate's data with an empty
 * Name, so the next FormMain finds the data incomplete. Message answers and form handlers are
 * queued on the Ui object with Answer and Then before the FormMain or Edit call that raises them.
 * Each test compares ui.Messages, in order, with the prompts it expects.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    public class CertTests
    {
        public static X509Certificate2 Demo
        {
            // The tests rely on at least one certificate being found, because they always take the
            // first.
            get { return ClassEnginer.ExistsAndValidationCert()[0]; }
        }

        /// <summary>
        /// Clean folders, the paths set, and the demo certificate's user data saved without a name.
        /// </summary>
        public static void WithoutName(Ui ui)
        {
            Ui.Reset();
            // A FormMain is built and disposed only for what its constructor sets up, and this
            // happens before the certificate's data are written.
            new FormMain().Dispose();
            ClassEnginer enginer = new ClassEnginer(Demo);
            enginer.Name = string.Empty;
            enginer.Save();
            // Messages raised during setup are dropped, so the tests count only the messages their
            // own steps produce.
            ui.Messages.Clear();
        }

        [Fact]
        public void ChoosingACertificateWithoutUserDataAsksForThemSavesThemAndChecksAccess()
        {
            using (Ui ui = new Ui())
            {
                WithoutName(ui);
                bool openAfterMissing = false;
                // Yes accepts the "Внесите" prompt, and that opens FormEnginer for the handler
                // below.
                ui.Answer(DialogResult.Yes).Then<FormEnginer>(f =>
                {
                    Ui.Click(f, "btnOK");
                    // The first OK, with the name still empty, must leave the form open with no
                    // result. It produces the second expected message.
                    openAfterMissing = f.Visible && f.DialogResult == DialogResult.None;
                    ((TextBox)Ui.Field(f, "textBoxName")).Text = "Пётр";
                    Ui.Click(f, "btnOK");
                });
                using (FormMain main = new FormMain())
                {
                    // Index 0 means the certificate stays selected once its data have been saved.
                    Assert.Equal(0, ((ComboBox)Ui.Field(main, "comboBoxCert")).SelectedIndex);
                }
                Assert.Equal(new[] { "Внесите \"Данные Пользователя\"", "Не заполнено поле \"Имя\"" }, ui.Messages.Take(2));
                Assert.True(openAfterMissing);
                // The third message is the answer of the access check, matched by the pattern
                // ServerTests.Pay.
                Assert.Matches(ServerTests.Pay, ui.Messages[2]);
                Assert.Equal(3, ui.Messages.Count);
                // Only Name was changed, so FullName differs from the default "Иванов Иван
                // Иванович" in its middle part only.
                Assert.Equal("Иванов Пётр Иванович", new ClassEnginer(Demo).FullName);
                Assert.Empty(ui.Unexpected);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DecliningOrCancellingTheUserDataLeavesNoCertificateSelected(bool openForm)
        {
            using (Ui ui = new Ui())
            {
                WithoutName(ui);
                // When openForm is false, no answer or form handler is queued, and the expected
                // messages show that the prompt counts as declined.
                if (openForm)
                {
                    ui.Answer(DialogResult.Yes).Then<FormEnginer>(f =>
                    {
                        ((TextBox)Ui.Field(f, "textBoxName")).Text = "Пётр";
                        Ui.Click(f, "btnCancel");
                    });
                }
                using (FormMain main = new FormMain())
                {
                    Assert.Equal(-1, ((ComboBox)Ui.Field(main, "comboBoxCert")).SelectedIndex);
                }
                Assert.Equal(new[] { "Внесите \"Данные Пользователя\"", "\"Данные Пользователя\" не внесены" }, ui.Messages);
                // The typed name was cancelled, so the saved Name is still the empty one that
                // WithoutName wrote.
                Assert.Equal(string.Empty, new ClassEnginer(Demo).Name);
                Assert.Empty(ui.Unexpected);
            }
        }

        /// <summary>
        /// Behind access: the forms FormMain opens from Настройки, with its Copy and Save on OK.
        /// </summary>
        [Fact]
        public void UserDataAndParametersAreSavedPerCertificate()
        {
            using (Ui ui = new Ui())
            {
                Ui.Reset();
                new FormMain().Dispose();
                ui.Messages.Clear();
                ClassEnginer enginer = new ClassEnginer(Demo);
                // The three handlers match the three Edit calls below in order: FormEnginer, then
                // FormParameters twice.
                ui.Then<FormEnginer>(f =>
                {
                    ((TextBox)Ui.Field(f, "textBoxPhone")).Text = " +7 900 000-00-00 ";
                    ((TextBox)Ui.Field(f, "textBoxCertNumber")).Text = "77-11-123";
                    ((CheckBox)Ui.Field(f, "checkBoxMunicipal")).Checked = true;
                    Ui.Click(f, "btnOK");
                }).Then<FormParameters>(f =>
                {
                    ((CheckBox)Ui.Field(f, "checkBoxInTray")).Checked = true;
                    ((NumericUpDown)Ui.Field(f, "numericUpDownChekTime")).Value = 5;
                    Ui.Click(f, "btnOK");
                }).Then<FormParameters>(f =>
                {
                    ((CheckBox)Ui.Field(f, "checkBoxCheckVersion")).Checked = true;
                    Ui.Click(f, "btnCancel");
                });
                // The padded phone is expected back trimmed, as "+7 900 000-00-00".
                Edit(new FormEnginer(enginer), enginer);
                Edit(new FormParameters(enginer), enginer);
                // This edit is cancelled, so Copy and Save are skipped and CheckVersion stays
                // false both in memory and on disk.
                Edit(new FormParameters(enginer), enginer);
                Assert.False(enginer.CheckVersion);

                // A new ClassEnginer for the same certificate reads the saved data, so these
                // checks prove that the values were persisted.
                ClassEnginer saved = new ClassEnginer(Demo);
                Assert.Equal("+7 900 000-00-00", saved.Phone);
                Assert.Equal("77-11-123", saved.CertNumber);
                Assert.True(saved.IsMunicipal);
                Assert.Equal("Иванов Иван Иванович", saved.FullName);
                Assert.True(saved.InTray);
                Assert.Equal(5, saved.ChekTime);
                Assert.False(saved.CheckVersion);
                // Complete data raise no prompts, so no message is expected at all.
                Assert.Empty(ui.Messages);
                Assert.Empty(ui.Unexpected);
            }
        }

        /// <summary>
        /// As FormMain's handlers do: OK copies the form's copy back and saves.
        /// </summary>
        static void Edit(Form form, ClassEnginer enginer)
        {
            using (form)
            {
                if (form.ShowDialog() != DialogResult.OK) return;
                // The form edits its own private enginer, and its values are copied back here only
                // after OK.
                enginer.Copy((ClassEnginer)Ui.Field(form, "enginer"));
                enginer.Save();
            }
        }
    }
}
