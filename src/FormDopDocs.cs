/*
 * Collects what an application needs and, when OK's checks pass, turns it into a ClassRequestTemp
 * through ClassRequestTemp.Build. The declarant comes from FormCertificates in pick mode. The
 * client, document name and issuer suggestions come from three ClassBook directories. Each added
 * file becomes a row holding its full path in Tag. One flag, addDocs, decides the package label,
 * whether the box is typed into or browsed, which checks run and which Build argument receives the
 * package text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// An application for cadastral registration: the declarant, the main package (the earlier
    /// application's number for the AddDocs kinds), the client and further documents.
    /// </summary>
    public class FormDopDocs : Form
    {
        public ClassRequestTemp Request;
        readonly ClassEnginer enginer;
        readonly ReqType type;
        readonly bool addDocs;
        /// <summary>
        /// The main package's file masks, separated by ';'.
        /// </summary>
        readonly string mask;
        ClassDeclarant declarant = null;

        public FormDopDocs(ClassEnginer enginer, ReqType type)
        {
            InitializeComponent();
            this.enginer = enginer;
            this.type = type;
            addDocs = type == ReqType.AddDocs_MP || type == ReqType.AddDocs_TP;
            // For example, OffStateCadaster_TP gives act_*.zip; any other type whose enum name
            // ends in _MP gives GKUZU_*.zip; every remaining type gets the two GKUOKS/GKULOKS
            // masks.
            mask = type == ReqType.OffStateCadaster_TP ? "act_*.zip" : type.ToString().EndsWith("_MP") ? "GKUZU_*.zip" : "GKUOKS_*.zip;GKULOKS_*.zip";
            Text = ClassRequestTemp.TypeName(type);
            labelPackage.Text = addDocs ? "Номер заявления" : "Пакет (" + mask.Replace(";", ", ") + ")";
            // For AddDocs the number is typed and the browse button is hidden; otherwise the box
            // is read-only and is filled only by btnPackage_Click.
            textBoxPackage.ReadOnly = !addDocs;
            btnPackage.Visible = !addDocs;
            comboBoxClient.Items.AddRange(ClassBook.Create(BookType.Client).Items.ToArray());
            comboBoxDocName.Items.AddRange(ClassBook.Create(BookType.DocumentName).Items.ToArray());
            comboBoxIssuer.Items.AddRange(ClassBook.Create(BookType.IssueOrgan).Items.ToArray());
        }

        private void btnDeclarant_Click(object sender, EventArgs e)
        {
            using (FormCertificates form = new FormCertificates(DeclarantType.Default, false))
            {
                // Cancel, or OK without a declarant, keeps the previously chosen declarant.
                if (form.ShowDialog(this) == DialogResult.OK && form.Declarant != null)
                {
                    declarant = form.Declarant;
                    textBoxDeclarant.Text = declarant.Name;
                }
            }
        }

        private void btnPackage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // The mask serves as both the description and the pattern, and the ';' in it lets
                // one filter entry match either of the two masks.
                ofd.Filter = "Пакет (" + mask + ")|" + mask;
                if (ofd.ShowDialog(this) == DialogResult.OK) textBoxPackage.Text = ofd.FileName;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxDocName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Укажите наименование документа");
                comboBoxDocName.Focus();
                return;
            }
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                // The name and issuer are read at the moment the file is picked; only the name is
                // required, and the issuer may be empty.
                ListViewItem item = new ListViewItem(new string[] { Path.GetFileName(ofd.FileName), comboBoxDocName.Text.Trim(), comboBoxIssuer.Text.Trim() });
                item.Tag = ofd.FileName;
                listViewDocs.Items.Add(item);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewDocs.SelectedItems) listViewDocs.Items.Remove(item);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string package = textBoxPackage.Text.Trim();
            // Each mask becomes an anchored, case-insensitive regex tested against the file name
            // only; GKUZU_*.zip turns into ^GKUZU_.*\.zip$, so GKUZU_12.ZIP fits. An empty box
            // never fits.
            bool fits = mask.Split(';').Any(m => Regex.IsMatch(Path.GetFileName(package), "^" + Regex.Escape(m).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase));
            // The checks run in order and the first failure is shown: the declarant first, then,
            // for AddDocs, a number and at least one document; otherwise a package that fits the
            // mask and exists on disk.
            string error = declarant == null ? "Не выбран заявитель"
                : addDocs && package == string.Empty ? "Не указан номер ранее поданного заявления"
                : addDocs && listViewDocs.Items.Count == 0 ? "Не добавлены документы"
                : !addDocs && (!fits || !File.Exists(package)) ? "Не выбран пакет " + mask.Replace(";", " или ")
                : string.Empty;
            if (error != string.Empty)
            {
                MessageBox.Show(error);
                return;
            }
            // Each document is passed to Build as { full path, document name, issuer }.
            List<string[]> docs = listViewDocs.Items.Cast<ListViewItem>()
                .Select(i => new string[] { (string)i.Tag, i.SubItems[1].Text, i.SubItems[2].Text }).ToList();
            // If the client box is empty, a package dir\GKUZU_1.zip gives the name GKUZU_1.zip,
            // while for AddDocs the typed number is used as it is.
            string name = comboBoxClient.Text.Trim() != string.Empty ? comboBoxClient.Text.Trim() : addDocs ? package : Path.GetFileName(package);
            // The package text goes to the fifth argument for AddDocs and to the seventh
            // otherwise, with null in the other slot.
            Request = ClassRequestTemp.Build(enginer, type, GknType.Empty, name, addDocs ? package : null, declarant, addDocs ? null : package, docs);
            // If Build returns null, the dialog stays open with everything entered.
            if (Request != null) DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so the dialog closes on OK only when btnOK_Click
        /// sets one; Cancel closes directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDeclarant = new System.Windows.Forms.TextBox();
            this.btnDeclarant = new System.Windows.Forms.Button();
            this.labelPackage = new System.Windows.Forms.Label();
            this.textBoxPackage = new System.Windows.Forms.TextBox();
            this.btnPackage = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxDocName = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxIssuer = new System.Windows.Forms.ComboBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.listViewDocs = new System.Windows.Forms.ListView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDeclarant, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDeclarant, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelPackage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxPackage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnPackage, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxClient, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxDocName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxIssuer, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.listViewDocs, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 6);
            this.tableLayoutPanel1.SetColumnSpan(this.comboBoxClient, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.listViewDocs, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 7;
            for (int i = 0; i < 7; i++)
                this.tableLayoutPanel1.RowStyles.Add(i == 5 ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F) : new System.Windows.Forms.RowStyle());
            // labels
            this.label1.Text = "Заявитель";
            this.label3.Text = "Клиент";
            this.label4.Text = "Наименование документа";
            this.label5.Text = "Кем выдан";
            foreach (System.Windows.Forms.Label label in new System.Windows.Forms.Label[] { this.label1, this.labelPackage, this.label3, this.label4, this.label5 })
            {
                label.Anchor = System.Windows.Forms.AnchorStyles.Left;
                label.AutoSize = true;
            }
            // text boxes and combo boxes
            this.textBoxDeclarant.ReadOnly = true;
            foreach (System.Windows.Forms.Control control in new System.Windows.Forms.Control[] { this.textBoxDeclarant, this.textBoxPackage, this.comboBoxClient, this.comboBoxDocName, this.comboBoxIssuer })
                control.Dock = System.Windows.Forms.DockStyle.Fill;
            // buttons
            this.btnDeclarant.Text = "...";
            this.btnDeclarant.Click += new System.EventHandler(this.btnDeclarant_Click);
            this.btnPackage.Text = "...";
            this.btnPackage.Click += new System.EventHandler(this.btnPackage_Click);
            this.btnAdd.Text = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRemove.Text = "Удалить";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Text = "Отмена";
            foreach (System.Windows.Forms.Button button in new System.Windows.Forms.Button[] { this.btnDeclarant, this.btnPackage, this.btnAdd, this.btnRemove, this.btnOK, this.btnCancel })
                button.Size = new System.Drawing.Size(90, 25);
            // listViewDocs
            this.listViewDocs.Columns.Add("Файл", 180);
            this.listViewDocs.Columns.Add("Наименование", 220);
            this.listViewDocs.Columns.Add("Кем выдан", 200);
            this.listViewDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDocs.FullRowSelect = true;
            this.listViewDocs.View = System.Windows.Forms.View.Details;
            // FormDopDocs
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 380);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDeclarant;
        private System.Windows.Forms.Button btnDeclarant;
        private System.Windows.Forms.Label labelPackage;
        private System.Windows.Forms.TextBox textBoxPackage;
        private System.Windows.Forms.Button btnPackage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxClient;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxDocName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxIssuer;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListView listViewDocs;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
