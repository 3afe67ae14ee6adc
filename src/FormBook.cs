/*
 * Shows a directory's strings in a list box and lets the user add and remove entries on a private
 * copy, so the ClassBook passed in is left unchanged until the caller reads `book`. The window
 * title is chosen from the book's type. The list box rows are kept in the same order as
 * book.Items, so one selected index addresses both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Edits a copy of a directory; the caller takes `book` back on OK.
    /// </summary>
    public class FormBook : Form
    {
        public ClassBook book;

        public FormBook(ClassBook book)
        {
            InitializeComponent();
            this.book = new ClassBook { Type = book.Type, Items = new List<string>(book.Items) };
            switch (book.Type)
            {
                case BookType.DocumentName: Text = "Справочник: Наименование документа"; break;
                case BookType.IssueOrgan: Text = "Справочник: Кто выдал"; break;
                // Any type other than DocumentName and IssueOrgan falls through to the clients
                // title.
                default: Text = "Справочник: Клиенты"; break;
            }
            listBoxItems.Items.AddRange(this.book.Items.ToArray());
        }

        /// <summary>
        /// An empty text, or one already in the list, is not added.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string text = textBoxText.Text.Trim();
            if (text.Length == 0 || book.Items.Contains(text)) return;
            book.Items.Add(text);
            listBoxItems.Items.Add(text);
            textBoxText.Clear();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = listBoxItems.SelectedIndex;
            if (index < 0) return;
            // Removing by the same index from both lists is correct only while they are changed in
            // step; sorting the list box would make the indexes disagree.
            book.Items.RemoveAt(index);
            listBoxItems.Items.RemoveAt(index);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers Add rather than OK, because AcceptButton is btnAdd; OK and Cancel close
        /// the dialog through their DialogResult alone.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listBoxItems = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.textBoxText, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBoxItems, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnDelete, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            // textBoxText
            this.textBoxText.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnAdd
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // listBoxItems
            this.listBoxItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxItems.IntegralHeight = false;
            // btnDelete
            this.btnDelete.Size = new System.Drawing.Size(94, 26);
            this.btnDelete.Text = "Удалить";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // btnOK
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Size = new System.Drawing.Size(94, 26);
            this.btnOK.Text = "OK";
            // btnCancel
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(94, 26);
            this.btnCancel.Text = "Отмена";
            // FormBook
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 340);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listBoxItems;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
