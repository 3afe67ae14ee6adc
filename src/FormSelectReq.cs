/*
 * Lets the user pick a ready req_*.zip package and its request kind; on OK it checks both, copies
 * the package into ClassMSF.TempPath and returns the result through Request with DialogResult OK.
 * The kind list is built once from ReqType without MP and TP. The combo box index maps straight
 * back into that array, so the two must keep the same order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// A ready request package req_*.zip and its kind; the request gets a copy in ClassMSF.TempPath,
    /// so that clearing it leaves the chosen file alone.
    /// </summary>
    public class FormSelectReq : Form
    {
        /// <summary>
        /// Null until OK succeeds, so callers should read it only when ShowDialog returned OK.
        /// </summary>
        public ClassRequestTemp Request;
        /// <summary>
        /// The kinds of requests, as comboBoxType lists them (the plans MP and TP are no requests).
        /// </summary>
        static readonly ReqType[] types = ((ReqType[])Enum.GetValues(typeof(ReqType))).Where(t => t != ReqType.MP && t != ReqType.TP).ToArray();

        public FormSelectReq(ClassEnginer enginer)
        {
            InitializeComponent();
            comboBoxType.Items.AddRange(types.Select(t => ClassRequestTemp.TypeName(t)).ToArray());
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Пакет заявки (req_*.zip)|req_*.zip";
                if (ofd.ShowDialog(this) == DialogResult.OK) textBoxFile.Text = ofd.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string file = textBoxFile.Text;
            // The package check comes first, so an empty or missing path reports the package
            // message even when no kind is chosen either. An empty text gives an empty file name,
            // which fails the pattern.
            string error = !Regex.IsMatch(Path.GetFileName(file), "^req_.*\\.zip$", RegexOptions.IgnoreCase) || !File.Exists(file) ? "Не выбран пакет заявки req_*.zip"
                : comboBoxType.SelectedIndex < 0 ? "Не выбран вид заявки"
                : string.Empty;
            if (error != string.Empty)
            {
                MessageBox.Show(error);
                return;
            }
            string copy = ClassMSF.TempPath + Path.GetFileName(file);
            try
            {
                // Full paths are compared so that a package already in TempPath is not copied onto
                // itself. An existing copy with the same name is overwritten.
                if (Path.GetFullPath(copy) != Path.GetFullPath(file)) File.Copy(file, copy, true);
            }
            catch (Exception ex)
            {
                // On a failed copy the error is logged and the dialog stays open with Request
                // unset.
                ClassMSF.WriteError("Выбор готовой заявки", ex, true);
                return;
            }
            // SelectedIndex indexes types directly because the constructor filled the combo box
            // from it in the same order.
            Request = new ClassRequestTemp { Type = types[comboBoxType.SelectedIndex], Name = Path.GetFileName(file), FileName = copy };
            DialogResult = DialogResult.OK;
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.btnFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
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
            this.tableLayoutPanel1.Controls.Add(this.textBoxFile, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFile, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.comboBoxType, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 3;
            // label1
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Text = "Пакет заявки";
            // textBoxFile
            this.textBoxFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFile.ReadOnly = true;
            // btnFile
            this.btnFile.Size = new System.Drawing.Size(90, 25);
            this.btnFile.Text = "...";
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // label2
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Text = "Вид заявки";
            // comboBoxType
            this.comboBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // btnOK
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.Text = "Отмена";
            // FormSelectReq
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 105);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выбрать готовую заявку";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
