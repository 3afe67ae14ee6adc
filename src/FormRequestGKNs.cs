/*
 * Creates one ClassRequestTemp for each non-empty line of cadastral numbers, all of the chosen
 * kind, КВ or КПТ. OK first checks every line with CheckNumber and collects all errors before
 * building anything. It then builds each request in turn. If any Build returns null, the requests
 * built so far are cleared and the form stays open. The reqs field is replaced and OK returned
 * only when every request was built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Bulk КВ or КПТ requests: one request for each non-empty line of cadastral numbers.
    /// </summary>
    public class FormRequestGKNs : Form
    {
        /// <summary>
        /// Stays empty until a fully successful OK. The caller reads it after DialogResult.OK.
        /// </summary>
        public List<ClassRequestTemp> reqs = new List<ClassRequestTemp>();
        readonly ClassEnginer enginer;

        public FormRequestGKNs(ClassEnginer enginer)
        {
            InitializeComponent();
            this.enginer = enginer;
            comboBoxGkn.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Index 0 is "КВ"; any other index, and only "КПТ" is listed, gives KPT.
            GknType gkn = comboBoxGkn.SelectedIndex == 0 ? GknType.KV : GknType.KPT;
            string[] lines = textBoxNumbers.Lines;
            List<string> numbers = new List<string>();
            List<string> errors = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                string number = lines[i].Trim();
                if (number == string.Empty) continue;
                string error = ClassRequestTemp.CheckNumber(number, gkn);
                if (error == string.Empty) numbers.Add(number);
                else errors.Add("Строка " + (i + 1) + ": " + error);
            }
            // A box holding only blank lines gets one message instead of closing with no requests.
            if (numbers.Count == 0 && errors.Count == 0) errors.Add("Не указаны кадастровые номера");
            if (errors.Count > 0)
            {
                MessageBox.Show(string.Join(Environment.NewLine, errors));
                textBoxNumbers.Focus();
                return;
            }
            List<ClassRequestTemp> built = new List<ClassRequestTemp>();
            foreach (string number in numbers)
            {
                ClassRequestTemp request = ClassRequestTemp.Build(enginer, ReqType.GKN, gkn, number, number, null, null, null);
                if (request == null)
                {
                    // Clear is called on each request built so far. The reqs field keeps its
                    // previous list, and the form stays open.
                    built.ForEach(r => r.Clear());
                    return;
                }
                built.Add(request);
            }
            // Assigned only after every Build succeeded, so the caller never gets a partial list.
            reqs = built;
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
            this.textBoxNumbers = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxGkn = new System.Windows.Forms.ComboBox();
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
            this.tableLayoutPanel1.Controls.Add(this.textBoxNumbers, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxGkn, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 3);
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxNumbers, 3);
            this.tableLayoutPanel1.SetColumnSpan(this.comboBoxGkn, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // label1
            this.label1.AutoSize = true;
            this.label1.Text = "Кадастровые номера (по одному в строке)";
            // textBoxNumbers
            this.textBoxNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNumbers.Multiline = true;
            this.textBoxNumbers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // label2
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Text = "Вид запроса";
            // comboBoxGkn
            this.comboBoxGkn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxGkn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGkn.Items.AddRange(new object[] { "КВ", "КПТ" });
            // btnOK
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.Text = "Отмена";
            // FormRequestGKNs
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Запрос КВ и КПТ оптом";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxNumbers;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxGkn;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
