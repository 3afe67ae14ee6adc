/*
 * Drives FormBook through the Ui test harness to check that each BookType directory saves and
 * reloads its own list. ClassMSF.SettingPath is pointed at a new temporary folder, so every
 * directory starts empty and the folder is deleted afterwards. Each ui.Then handler is registered
 * before the Edit call whose modal dialog it handles, and Edit repeats the create, show, OK and
 * save steps the application performs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    public class BookTests
    {
        /// <summary>
        /// Types one entry into the text box and presses btnAdd, as a user adding an item would.
        /// </summary>
        static void Add(Form f, string text)
        {
            ((TextBox)Ui.Field(f, "textBoxText")).Text = text;
            Ui.Click(f, "btnAdd");
        }

        /// <summary>
        /// As FormMain's directory handlers do once access is granted: Create, FormBook, OK, Save.
        /// </summary>
        static DialogResult Edit(BookType type)
        {
            ClassBook book = ClassBook.Create(type);
            using (FormBook form = new FormBook(book))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The edited list is read back from form.book rather than from the local book
                    // before it is saved.
                    book = form.book;
                    book.Save();
                }
                return result;
            }
        }

        [Fact]
        public void DirectoriesKeepTheirOwnListsAfterRestart()
        {
            // A GUID makes the folder unique for each run, so lists saved by an earlier run cannot
            // leak into this one.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            Directory.CreateDirectory(folder);
            ClassMSF.SettingPath = folder;
            try
            {
                using (Ui ui = new Ui())
                {
                    foreach (BookType type in Enum.GetValues(typeof(BookType)))
                    {
                        // In the new folder no directory has entries before its first edit.
                        Assert.Empty(ClassBook.Create(type).Items);
                        ui.Then<FormBook>(f =>
                        {
                            Add(f, type.ToString());
                            Add(f, " ");
                            Add(f, type + " ");
                            Add(f, "Лишний");
                            Add(f, "Общий");
                            ((ListBox)Ui.Field(f, "listBoxItems")).SelectedIndex = 1;
                            // The final assertion expects only the type name and "Общий", so the
                            // blank entry and the padded duplicate are not added. That makes the
                            // list [type, Лишний, Общий], and deleting index 1 removes "Лишний".
                            Ui.Click(f, "btnDelete");
                            Ui.Click(f, "btnOK");
                        });
                        Assert.Equal(DialogResult.OK, Edit(type));
                    }
                    ui.Then<FormBook>(f =>
                    {
                        Add(f, "Отменённый");
                        Ui.Click(f, "btnCancel");
                    });
                    // A cancelled edit must not save "Отменённый", and the loop below checks that
                    // Client still holds only its two items.
                    Assert.Equal(DialogResult.Cancel, Edit(BookType.Client));
                    Assert.Empty(ui.Unexpected);
                }
                // Create is called again after all the forms have closed, so these checks see only
                // what was saved to the folder.
                foreach (BookType type in Enum.GetValues(typeof(BookType)))
                    Assert.Equal(new[] { type.ToString(), "Общий" }, ClassBook.Create(type).Items);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
