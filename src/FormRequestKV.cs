/*
 * Creates a single ClassRequestTemp from one cadastral number and the kind chosen in the combo
 * box. OK validates the number with CheckNumber, shows any error and returns focus to the box.
 * Otherwise it calls Build and closes with OK only when a request comes back. FormRequestIR reuses
 * this form through the protected type field and comboBoxGkn.
 */
using System;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// An information request КВ, КП or КПТ for one cadastral number.
    /// </summary>
    public class FormRequestKV : Form
    {
        /// <summary>
        /// Holds the result of Build. It is left null when Build fails.
        /// </summary>
        public ClassRequestTemp Request;
        /// <summary>
        /// The kind of the request; FormRequestIR makes it FIR.
        /// </summary>
        protected ReqType type = ReqType.GKN;
        readonly ClassEnginer enginer;
        /// <summary>
        /// Matches the combo items "КВ", "КП", "КПТ" by position, so item i maps to gkns[i] and
        /// both lists must change together.
        /// </summary>
        static readonly GknType[] gkns = { GknType.KV, GknType.KP, GknType.KPT };

        public FormRequestKV(ClassEnginer enginer)
        {
            InitializeComponent();
            this.enginer = enginer;
            // Without a selection, SelectedIndex would be -1 and gkns[-1] would throw in
            // btnOK_Click.
            comboBoxGkn.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string number = textBoxNumber.Text.Trim();
            GknType gkn = gkns[comboBoxGkn.SelectedIndex];
            string error = ClassRequestTemp.CheckNumber(number, gkn);
            if (error != string.Empty)
            {
                MessageBox.Show(error);
                textBoxNumber.Focus();
                return;
            }
            Request = ClassRequestTemp.Build(enginer, type, gkn, number, number, null, null, null);
            // A null from Build leaves the form open, with no message shown here.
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.textBoxNumber, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxGkn, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxNumber, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.comboBoxGkn, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 3;
            // label1
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Text = "Кадастровый номер";
            // textBoxNumber
            this.textBoxNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            // label2
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Text = "Вид запроса";
            // comboBoxGkn
            this.comboBoxGkn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxGkn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGkn.Items.AddRange(new object[] { "КВ", "КП", "КПТ" });
            // btnOK
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.Text = "Отмена";
            // FormRequestKV
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 105);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Запрос сведений ГКН";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Protected so that FormRequestIR can disable it.
        /// </summary>
        protected System.Windows.Forms.ComboBox comboBoxGkn;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
