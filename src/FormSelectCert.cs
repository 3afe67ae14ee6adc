/*
 * Lets the user pick a signing certificate from the given array. Each list entry shows the
 * holder's simple name and the end date. Entries are added in array order, so list position i is
 * certs[i]. OK copies the selected certificate to Cert and closes with OK.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Lists certificates by holder and end date; OK sets Cert to the chosen one.
    /// </summary>
    public class FormSelectCert : Form
    {
        public X509Certificate2 Cert;
        readonly X509Certificate2[] certs;

        public FormSelectCert(X509Certificate2[] certs)
        {
            InitializeComponent();
            this.certs = certs;
            // The end date is formatted as dd.MM.yyyy using ClassMSF.dtfi. Adding entries in array
            // order is what makes certs[SelectedIndex] in btnOK_Click pick the matching
            // certificate.
            foreach (X509Certificate2 cert in certs)
                listBoxCerts.Items.Add(string.Format("{0} (действителен до {1})", cert.GetNameInfo(X509NameType.SimpleName, false), cert.NotAfter.ToString("dd.MM.yyyy", ClassMSF.dtfi)));
            // An empty array leaves nothing selected, so OK does nothing and only Cancel closes
            // the form.
            if (certs.Length > 0) listBoxCerts.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection, OK returns without closing, and Cert keeps its current value.
            if (listBoxCerts.SelectedIndex < 0) return;
            Cert = certs[listBoxCerts.SelectedIndex];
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
            this.listBoxCerts = new ListBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.listBoxCerts, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            // 
            // listBoxCerts
            // 
            this.listBoxCerts.Dock = DockStyle.Fill;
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
            // FormSelectCert
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(480, 200);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Выберите сертификат для подписи";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private ListBox listBoxCerts;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnCancel;
        private Button btnOK;
    }
}
