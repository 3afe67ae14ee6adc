/*
 * Edits the program parameters of a holder: minimising to the tray on close, the new-version check
 * and the status check interval in minutes. Like FormEnginer, it works on a copy in enginer. The
 * constructor fills the controls, and OK writes them back before closing with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Edits the parameters of a certificate holder on a copy, returned in enginer on OK.
    /// </summary>
    public class FormParameters : Form
    {
        public ClassEnginer enginer = new ClassEnginer();

        public FormParameters(ClassEnginer enginer)
        {
            InitializeComponent();
            this.enginer.Copy(enginer);
            checkBoxInTray.Checked = enginer.InTray;
            checkBoxCheckVersion.Checked = enginer.CheckVersion;
            // The value is clamped because setting NumericUpDown.Value outside Minimum..Maximum
            // throws. With Minimum 0 and Maximum 1440, a stored 2000 shows as 1440 and -5 shows as
            // 0.
            numericUpDownChekTime.Value = Math.Max(numericUpDownChekTime.Minimum, Math.Min(numericUpDownChekTime.Maximum, enginer.ChekTime));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            enginer.InTray = checkBoxInTray.Checked;
            enginer.CheckVersion = checkBoxCheckVersion.Checked;
            // The decimal value is cast to int. Per the label, 0 turns status checks off.
            enginer.ChekTime = (int)numericUpDownChekTime.Value;
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.checkBoxInTray = new CheckBox();
            this.checkBoxCheckVersion = new CheckBox();
            this.label1 = new Label();
            this.numericUpDownChekTime = new NumericUpDown();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.checkBoxInTray, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxCheckVersion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownChekTime, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxInTray, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxCheckVersion, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // checkBoxInTray
            // 
            this.checkBoxInTray.Anchor = AnchorStyles.Left;
            this.checkBoxInTray.AutoSize = true;
            this.checkBoxInTray.Text = "При закрытии окна сворачивать программу в трей";
            // 
            // checkBoxCheckVersion
            // 
            this.checkBoxCheckVersion.Anchor = AnchorStyles.Left;
            this.checkBoxCheckVersion.AutoSize = true;
            this.checkBoxCheckVersion.Text = "Проверять наличие новой версии программы";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Text = "Проверять статусы Заявок каждые N минут (0 - не проверять)";
            // 
            // numericUpDownChekTime
            // 
            this.numericUpDownChekTime.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownChekTime.Maximum = 1440;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Size = new Size(90, 26);
            this.btnCancel.Text = "Отмена";
            // 
            // btnOK
            // 
            this.btnOK.Size = new Size(90, 26);
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormParameters
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(480, 130);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Параметры";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox checkBoxInTray;
        private CheckBox checkBoxCheckVersion;
        private Label label1;
        private NumericUpDown numericUpDownChekTime;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnCancel;
        private Button btnOK;
    }
}
