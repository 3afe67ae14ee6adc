/*
 * Edits a certificate holder's personal data in a modal dialog. The constructor copies the given
 * ClassEnginer into the public enginer field and fills the controls. On OK, btnOK_Click trims the
 * entered values back into that copy and asks isFill whether the copy is complete. Only then does
 * the dialog close with OK, and the caller reads the result from enginer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Edits the user data of a certificate holder on a copy, returned in enginer on OK.
    /// </summary>
    public class FormEnginer : Form
    {
        /// <summary>
        /// The working copy that the dialog edits. The caller reads the edited values from this
        /// field after an OK result.
        /// </summary>
        public ClassEnginer enginer = new ClassEnginer();

        public FormEnginer(ClassEnginer enginer)
        {
            InitializeComponent();
            // Copy runs after InitializeComponent. The boxes below are filled from the argument,
            // not from the copy.
            this.enginer.Copy(enginer);
            textBoxSurname.Text = enginer.Surname;
            textBoxName.Text = enginer.Name;
            textBoxPatronymic.Text = enginer.Patronymic;
            textBoxEmail.Text = enginer.Email;
            textBoxPhone.Text = enginer.Phone;
            textBoxCertNumber.Text = enginer.CertNumber;
            checkBoxMunicipal.Checked = enginer.Municipal;
        }

        /// <summary>
        /// Closes with OK only when surname, name and e-mail are filled; else names the first
        /// missing field and stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Values are trimmed before the check, so a field holding only spaces ends up with
            // Length 0.
            enginer.Surname = textBoxSurname.Text.Trim();
            enginer.Name = textBoxName.Text.Trim();
            enginer.Patronymic = textBoxPatronymic.Text.Trim();
            enginer.Email = textBoxEmail.Text.Trim();
            enginer.Phone = textBoxPhone.Text.Trim();
            enginer.CertNumber = textBoxCertNumber.Text.Trim();
            enginer.Municipal = checkBoxMunicipal.Checked;
            if (!enginer.isFill)
            {
                // Surname is tested first, then name. Any other failure of isFill is reported as
                // the e-mail field (label4): with Surname "" the message names label1, "Фамилия".
                Label missing = enginer.Surname.Length == 0 ? label1 : enginer.Name.Length == 0 ? label2 : label4;
                MessageBox.Show(string.Format("Не заполнено поле \"{0}\"", missing.Text), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Setting DialogResult closes the modal form. On a failed check this line is never
            // reached, so the form stays open with the typed text.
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

        /// <summary>
        /// Buttons flow right to left, so Cancel sits rightmost. Enter triggers btnOK and its
        /// validation, while Cancel closes through its DialogResult without any check.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.textBoxSurname = new TextBox();
            this.textBoxName = new TextBox();
            this.textBoxPatronymic = new TextBox();
            this.textBoxEmail = new TextBox();
            this.textBoxPhone = new TextBox();
            this.textBoxCertNumber = new TextBox();
            this.checkBoxMunicipal = new CheckBox();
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
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSurname, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxPatronymic, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxEmail, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxPhone, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCertNumber, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxMunicipal, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 7);
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // labels
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Text = "Фамилия";
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Text = "Имя";
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Text = "Отчество";
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Text = "Электронная почта";
            this.label5.Anchor = AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Text = "Телефон";
            this.label6.Anchor = AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Text = "Номер квалификационного аттестата";
            // 
            // text boxes
            // 
            this.textBoxSurname.Dock = DockStyle.Fill;
            this.textBoxName.Dock = DockStyle.Fill;
            this.textBoxPatronymic.Dock = DockStyle.Fill;
            this.textBoxEmail.Dock = DockStyle.Fill;
            this.textBoxPhone.Dock = DockStyle.Fill;
            this.textBoxCertNumber.Dock = DockStyle.Fill;
            // 
            // checkBoxMunicipal
            // 
            this.checkBoxMunicipal.Anchor = AnchorStyles.Left;
            this.checkBoxMunicipal.AutoSize = true;
            this.checkBoxMunicipal.Text = "Орган местного самоуправления";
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
            // FormEnginer
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(560, 240);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Данные Пользователя";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox textBoxSurname;
        private TextBox textBoxName;
        private TextBox textBoxPatronymic;
        private TextBox textBoxEmail;
        private TextBox textBoxPhone;
        private TextBox textBoxCertNumber;
        private CheckBox checkBoxMunicipal;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnCancel;
        private Button btnOK;
    }
}
