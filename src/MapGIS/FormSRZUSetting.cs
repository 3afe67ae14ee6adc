using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MapGIS.Data;
using MapGIS.Data.MP;
using WebExternalKI;

namespace MapGIS
{
    /// <summary>
    /// A new scheme: its name and a KPT XML file from ClassMSF.KPTPath. OK reads the KPT's
    /// parcels into a new ClassMSF.SRZUonKPT.
    /// </summary>
    public class FormSRZUSetting : Form
    {
        private System.ComponentModel.IContainer components = null;

        public FormSRZUSetting()
        {
            InitializeComponent();
            if (Directory.Exists(ClassMSF.KPTPath))
            {
                foreach (string file in Directory.GetFiles(ClassMSF.KPTPath, "*.xml"))
                    comboBoxKPT.Items.Add(Path.GetFileName(file));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim() == string.Empty || comboBoxKPT.SelectedItem == null)
            {
                MessageBox.Show("Укажите наименование схемы и файл КПТ");
                return;
            }
            try
            {
                ClassSRZUonKPT srzu = new ClassSRZUonKPT();
                srzu.Name = textBoxName.Text.Trim();
                srzu.KPTFile = comboBoxKPT.SelectedItem.ToString();
                XmlDocument doc = new XmlDocument();
                doc.Load(ClassMSF.KPTPath + srzu.KPTFile);
                // Each Ordinate belongs to the nearest element above it with a cadastral number,
                // so a block's own boundary does not take in the points of its parcels.
                Dictionary<XmlNode, ClassParcel> parcels = new Dictionary<XmlNode, ClassParcel>();
                foreach (XmlElement ordinate in doc.SelectNodes("//*[local-name()='Ordinate']"))
                {
                    XmlElement owner = (XmlElement)ordinate.SelectSingleNode("ancestor::*[@CadastralNumber][1]");
                    if (owner == null) continue;
                    ClassParcel parcel;
                    if (!parcels.TryGetValue(owner, out parcel))
                    {
                        parcel = new ClassParcel { CadastralNumber = owner.GetAttribute("CadastralNumber") };
                        parcels.Add(owner, parcel);
                        srzu.Parcels.Add(parcel);
                    }
                    parcel.Points.Add(new ClassPoint
                    {
                        X = XmlConvert.ToDouble(ordinate.GetAttribute("X")),
                        Y = XmlConvert.ToDouble(ordinate.GetAttribute("Y"))
                    });
                }
                if (srzu.Parcels.Count == 0)
                {
                    MessageBox.Show("В файле КПТ нет участков с координатами");
                    return;
                }
                ClassMSF.SRZUonKPT = srzu;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception e1)
            {
                ClassMSF.WriteError("FormSRZUSetting", e1, true);
            }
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxKPT = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxKPT, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Text = "Наименование схемы:";
            // 
            // textBoxName
            // 
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Text = "Файл КПТ:";
            // 
            // comboBoxKPT
            // 
            this.comboBoxKPT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxKPT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.Text = "Отмена";
            // 
            // btnOK
            // 
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormSRZUSetting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 100);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Схема расположения ЗУ на КПТ";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private TextBox textBoxName;
        private Label label2;
        private ComboBox comboBoxKPT;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnCancel;
        private Button btnOK;
    }
}
