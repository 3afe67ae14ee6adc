using System;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Edits a copy of an address (a new one when none is given); OK stores the parts in `address`.
    /// </summary>
    public class FormAddress : Form
    {
        public ClassAddress address = new ClassAddress();

        public FormAddress(ClassAddress address)
        {
            InitializeComponent();
            if (address == null) return;
            textBoxPostalCode.Text = address.PostalCode;
            textBoxRegion.Text = address.Region;
            textBoxDistrict.Text = address.District;
            textBoxCity.Text = address.City;
            textBoxStreet.Text = address.Street;
            textBoxHouse.Text = address.House;
            textBoxFlat.Text = address.Flat;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            address.PostalCode = textBoxPostalCode.Text.Trim();
            address.Region = textBoxRegion.Text.Trim();
            address.District = textBoxDistrict.Text.Trim();
            address.City = textBoxCity.Text.Trim();
            address.Street = textBoxStreet.Text.Trim();
            address.House = textBoxHouse.Text.Trim();
            address.Flat = textBoxFlat.Text.Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddRow(string text, TextBox box)
        {
            int row = this.tableLayoutPanel1.RowCount++;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label.AutoSize = true;
            label.Text = text;
            box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Controls.Add(label, 0, row);
            this.tableLayoutPanel1.Controls.Add(box, 1, row);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPostalCode = new System.Windows.Forms.TextBox();
            this.textBoxRegion = new System.Windows.Forms.TextBox();
            this.textBoxDistrict = new System.Windows.Forms.TextBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.textBoxStreet = new System.Windows.Forms.TextBox();
            this.textBoxHouse = new System.Windows.Forms.TextBox();
            this.textBoxFlat = new System.Windows.Forms.TextBox();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            AddRow("Индекс", this.textBoxPostalCode);
            AddRow("Регион", this.textBoxRegion);
            AddRow("Район", this.textBoxDistrict);
            AddRow("Населённый пункт", this.textBoxCity);
            AddRow("Улица", this.textBoxStreet);
            AddRow("Дом", this.textBoxHouse);
            AddRow("Квартира", this.textBoxFlat);
            this.tableLayoutPanel1.RowCount++;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Controls.Add(this.panelButtons, 0, 7);
            this.tableLayoutPanel1.SetColumnSpan(this.panelButtons, 2);
            // panelButtons
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            // btnOK
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Size = new System.Drawing.Size(100, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(100, 26);
            this.btnCancel.Text = "Отмена";
            // FormAddress
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Адрес";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxPostalCode;
        private System.Windows.Forms.TextBox textBoxRegion;
        private System.Windows.Forms.TextBox textBoxDistrict;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.TextBox textBoxStreet;
        private System.Windows.Forms.TextBox textBoxHouse;
        private System.Windows.Forms.TextBox textBoxFlat;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
