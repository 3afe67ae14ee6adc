/*
 * Loads the saved declarants with ClassDeclarant.Load and shows them in a list view, one row per
 * declarant. In edit mode the fields under the list add, change and delete declarants. Each row
 * keeps its declarant in Tag, so Selected returns the object itself and edits change the in-memory
 * list directly. Changes persist only when OK calls ClassDeclarant.Save, and Cancel does not save
 * them. In pick mode the edit panel is hidden, and OK hands back the selected declarant in
 * Declarant.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebExternalKI
{
    /// <summary>
    /// Данные Заявителей: the declarants of the given type (all for Default). With edit the list
    /// is changed here and saved on OK; without it OK picks the selected declarant.
    /// </summary>
    public class FormCertificates : Form
    {
        /// <summary>
        /// The declarant picked on OK when the list is not edited.
        /// </summary>
        public ClassDeclarant Declarant;
        private List<ClassDeclarant> declarants;
        private DeclarantType type;
        private bool edit;

        public FormCertificates(DeclarantType type, bool edit)
        {
            InitializeComponent();
            this.type = type;
            this.edit = edit;
            declarants = ClassDeclarant.Load();
            Text = edit ? "Данные Заявителей" : "Выбор Заявителя";
            panelEdit.Visible = edit;
            // A filtered list gets only declarants of its own type.
            comboBoxType.SelectedIndex = type == DeclarantType.Organization ? 1 : 0;
            // The type box is locked for a filtered list, so Fill can give new or changed
            // declarants only the list's own type.
            comboBoxType.Enabled = type == DeclarantType.Default;
            FillList(null);
        }

        private ClassDeclarant Selected
        {
            get
            {
                // MultiSelect is off, so at most one row is selected; the result is null when none
                // is.
                return listView.SelectedItems.Count > 0 ? (ClassDeclarant)listView.SelectedItems[0].Tag : null;
            }
        }

        /// <summary>
        /// Rebuilds every row from declarants, skipping other types when filtered, and selects the
        /// row holding the same object as select; null leaves no row selected.
        /// </summary>
        private void FillList(ClassDeclarant select)
        {
            listView.Items.Clear();
            foreach (ClassDeclarant d in declarants)
            {
                if (type != DeclarantType.Default && d.Type != type) continue;
                // Every type other than Organization, Default included, is shown as a person.
                ListViewItem item = new ListViewItem(new[] { d.Type == DeclarantType.Organization ? "Юр. лицо" : "Физ. лицо", d.Name, d.Num, d.Address });
                item.Tag = d;
                listView.Items.Add(item);
                item.Selected = d == select;
            }
        }

        /// <summary>
        /// Copies the fields into the declarant; a declarant without a name is refused.
        /// </summary>
        private bool Fill(ClassDeclarant d)
        {
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Укажите ФИО или наименование Заявителя");
                textBoxName.Focus();
                return false;
            }
            // Any combo index but 1 stores a person, so Fill never stores Default.
            d.Type = comboBoxType.SelectedIndex == 1 ? DeclarantType.Organization : DeclarantType.Person;
            d.Name = textBoxName.Text.Trim();
            d.Num = textBoxNum.Text.Trim();
            d.Address = textBoxAddress.Text.Trim();
            return true;
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClassDeclarant d = Selected;
            // When nothing is selected, the fields keep their last values, ready for Add.
            if (d == null) return;
            comboBoxType.SelectedIndex = d.Type == DeclarantType.Organization ? 1 : 0;
            textBoxName.Text = d.Name;
            textBoxNum.Text = d.Num;
            textBoxAddress.Text = d.Address;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ClassDeclarant d = new ClassDeclarant();
            // A new declarant enters the list only after Fill accepts its name; it is appended at
            // the end and then selected.
            if (!Fill(d)) return;
            declarants.Add(d);
            FillList(d);
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            ClassDeclarant d = Selected;
            // Change edits the selected object in place, so the instance held in declarants is
            // updated before FillList redraws it.
            if (d != null && Fill(d)) FillList(d);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ClassDeclarant d = Selected;
            if (d == null) return;
            declarants.Remove(d);
            FillList(null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In edit mode OK saves the whole list, including declarants hidden by the filter, and
            // leaves Declarant null.
            if (edit)
            {
                ClassDeclarant.Save(declarants);
            }
            else
            {
                // Without a selection, the message is shown and the dialog stays open.
                Declarant = Selected;
                if (Declarant == null)
                {
                    MessageBox.Show("Выберите Заявителя");
                    return;
                }
            }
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
            this.listView = new System.Windows.Forms.ListView();
            this.panelEdit = new System.Windows.Forms.TableLayoutPanel();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelNum = new System.Windows.Forms.Label();
            this.textBoxNum = new System.Windows.Forms.TextBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelEdit.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // listView
            this.listView.Columns.Add("Тип", 80);
            this.listView.Columns.Add("ФИО / Наименование", 220);
            this.listView.Columns.Add("СНИЛС / ОГРН", 120);
            this.listView.Columns.Add("Почтовый адрес", 260);
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // panelEdit
            this.panelEdit.ColumnCount = 3;
            this.panelEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.panelEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.panelEdit.Controls.Add(this.labelType, 0, 0);
            this.panelEdit.Controls.Add(this.comboBoxType, 1, 0);
            this.panelEdit.Controls.Add(this.btnAdd, 2, 0);
            this.panelEdit.Controls.Add(this.labelName, 0, 1);
            this.panelEdit.Controls.Add(this.textBoxName, 1, 1);
            this.panelEdit.Controls.Add(this.btnChange, 2, 1);
            this.panelEdit.Controls.Add(this.labelNum, 0, 2);
            this.panelEdit.Controls.Add(this.textBoxNum, 1, 2);
            this.panelEdit.Controls.Add(this.btnDelete, 2, 2);
            this.panelEdit.Controls.Add(this.labelAddress, 0, 3);
            this.panelEdit.Controls.Add(this.textBoxAddress, 1, 3);
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEdit.Height = 120;
            this.panelEdit.RowCount = 4;
            for (int i = 0; i < 4; i++)
                this.panelEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            // labelType
            this.labelType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelType.AutoSize = true;
            this.labelType.Text = "Тип Заявителя";
            // comboBoxType
            this.comboBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Items.AddRange(new object[] { "Физическое лицо", "Юридическое лицо" });
            // labelName
            this.labelName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelName.AutoSize = true;
            this.labelName.Text = "ФИО / Наименование";
            // textBoxName
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            // labelNum
            this.labelNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNum.AutoSize = true;
            this.labelNum.Text = "СНИЛС / ОГРН";
            // textBoxNum
            this.textBoxNum.Dock = System.Windows.Forms.DockStyle.Fill;
            // labelAddress
            this.labelAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAddress.AutoSize = true;
            this.labelAddress.Text = "Почтовый адрес";
            // textBoxAddress
            this.textBoxAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            // btnAdd
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Text = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // btnChange
            this.btnChange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChange.Text = "Изменить";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // btnDelete
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelete.Text = "Удалить";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // panelButtons
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Height = 36;
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Size = new System.Drawing.Size(100, 26);
            this.btnCancel.Text = "Отмена";
            // btnOK
            this.btnOK.Size = new System.Drawing.Size(100, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // FormCertificates
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(700, 420);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.TableLayoutPanel panelEdit;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelNum;
        private System.Windows.Forms.TextBox textBoxNum;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
