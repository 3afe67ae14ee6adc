/*
 * Exercises FormCertificates, used both to edit declarants and to pick one, through Ui handlers
 * queued before FormMain's menu click or ShowDialog opens it. Fill, Set, List and Rows reach the
 * form's private controls by name through Ui.Field. Rows joins the sub-item texts of each row with
 * '|', so a whole row is compared as one string. The last test reads the About box labels in the
 * same way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    public class DeclarantTests
    {
        static void Set(Form f, string name, string text)
        {
            ((TextBox)Ui.Field(f, name)).Text = text;
        }

        static void Fill(Form f, int type, string name, string num, string address)
        {
            ((ComboBox)Ui.Field(f, "comboBoxType")).SelectedIndex = type;
            Set(f, "textBoxName", name);
            Set(f, "textBoxNum", num);
            Set(f, "textBoxAddress", address);
        }

        static ListView List(Form f)
        {
            return (ListView)Ui.Field(f, "listView");
        }

        static string[] Rows(Form f)
        {
            // Empty fields still appear between separators; for example, a declarant with no
            // number or address gives "Юр. лицо|Б||".
            return List(f).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void DeclarantsAreAddedChangedDeletedAndKeptAfterRestart()
        {
            Ui.Reset();
            string[] shown = null;
            using (Ui ui = new Ui())
            {
                ui.Then<FormCertificates>(f =>
                {
                    Fill(f, 0, "Иванов Иван Иванович", "123-456-789 01", "г. Тверь, ул. Советская, д. 1");
                    Ui.Click(f, "btnAdd");
                    Fill(f, 1, "ООО \"Кадастр\"", "1026900000000", "г. Тверь");
                    Ui.Click(f, "btnAdd");
                    // A declarant with only a name is accepted; it becomes row 2 and is deleted
                    // further on.
                    Fill(f, 0, "Петров Пётр", "", "");
                    Ui.Click(f, "btnAdd");
                    // A blank name is refused, and this produces the first of the two "Укажите
                    // ФИО" messages counted at the end.
                    Fill(f, 0, "  ", "000", "");
                    Ui.Click(f, "btnAdd");
                    List(f).Items[0].Selected = true;
                    Set(f, "textBoxNum", "111-222-333 44");
                    // Changing the number of the selected row 0 gives the "111-222-333 44" that is
                    // asserted below.
                    Ui.Click(f, "btnChange");
                    Set(f, "textBoxName", "");
                    // With the name cleared, the change is refused with the second "Укажите ФИО"
                    // message, so row 0 keeps its name.
                    Ui.Click(f, "btnChange");
                    List(f).Items[2].Selected = true;
                    Ui.Click(f, "btnDelete");
                    // OK saves the two remaining declarants, Иванов and ООО "Кадастр".
                    Ui.Click(f, "btnOK");
                });
                using (FormMain main = new FormMain())
                    Ui.Click(main, "declarantsToolStripMenuItem1");

                // A restart reads the file; what is deleted there and cancelled is not saved.
                ui.Then<FormCertificates>(f =>
                {
                    shown = Rows(f);
                    List(f).Items[0].Selected = true;
                    Ui.Click(f, "btnDelete");
                    // Cancel discards the delete, so the count on disk stays at 2.
                    Ui.Click(f, "btnCancel");
                });
                using (FormMain main = new FormMain())
                    Ui.Click(main, "declarantsToolStripMenuItem1");

                // Exactly two refusals are expected: the blank name on add and the cleared name on
                // change.
                Assert.Equal(2, ui.Messages.Count(m => m == "Укажите ФИО или наименование Заявителя"));
                Assert.Empty(ui.Unexpected);
            }
            Assert.Equal(new[] { "Физ. лицо|Иванов Иван Иванович|111-222-333 44|г. Тверь, ул. Советская, д. 1", "Юр. лицо|ООО \"Кадастр\"|1026900000000|г. Тверь" }, shown);
            Assert.Equal(2, ClassDeclarant.Load().Count);
        }

        [Fact]
        public void PickingShowsOnlyTheTypeAndNeedsASelection()
        {
            Ui.Reset();
            using (Ui ui = new Ui())
            {
                new FormMain().Dispose();
                // Index 0 becomes a Person and the others Organizations, so the Organization
                // filter should list only Б and В.
                ClassDeclarant.Save(new[] { "А", "Б", "В" }.Select((n, i) => new ClassDeclarant { Name = n, Type = i == 0 ? DeclarantType.Person : DeclarantType.Organization }).ToList());
                string[] shown = null;
                bool editable = true;
                ui.Then<FormCertificates>(f =>
                {
                    shown = Rows(f);
                    editable = ((Control)Ui.Field(f, "panelEdit")).Visible;
                    // The first OK, with nothing selected, must be refused with "Выберите
                    // Заявителя" and leave the dialog open.
                    Ui.Click(f, "btnOK");
                    // Row 1 of the filtered list is В, which form.Declarant must return.
                    List(f).Items[1].Selected = true;
                    Ui.Click(f, "btnOK");
                });
                using (FormCertificates form = new FormCertificates(DeclarantType.Organization, false))
                {
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Equal("В", form.Declarant.Name);
                }
                Assert.Equal(new[] { "Юр. лицо|Б||", "Юр. лицо|В||" }, shown);
                // The picking form is expected to hide panelEdit, so no editing is offered.
                Assert.False(editable);
                Assert.Contains("Выберите Заявителя", ui.Messages);
                Assert.Empty(ui.Unexpected);
            }
        }

        [Fact]
        public void AboutBoxShowsProductAndVersion()
        {
            using (Ui ui = new Ui())
            {
                string[] texts = null;
                ui.Then<AboutBox1>(f =>
                {
                    texts = new[] { "labelProductName", "labelVersion" }.Select(n => ((Label)Ui.Field(f, n)).Text).ToArray();
                    Ui.Click(f, "okButton");
                });
                using (FormMain main = new FormMain())
                    Ui.Click(main, "programmToolStripMenuItem");
                // The version text is compared with the assembly's own version, so the test does
                // not depend on a particular number.
                Assert.Equal(new[] { "WebExternalKI", "Версия " + typeof(FormMain).Assembly.GetName().Version }, texts);
                Assert.Empty(ui.Unexpected);
            }
        }
    }
}
