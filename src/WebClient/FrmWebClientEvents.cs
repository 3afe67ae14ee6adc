/*
 * Lists the engineer's sent requests in a six-column grid and lets the user re-check their
 * statuses. The constructor stores the engineer and then calls Fill, which asks
 * ClassExternalSEI.Records for that engineer's records and rebuilds the grid from scratch. The
 * refresh button runs TestEvents and then Fill, so the grid shows whatever Records returns once
 * the check is done.
 */
using System;
using System.Windows.Forms;
using WebExternalKI;

namespace WebClient
{
    /// <summary>
    /// The engineer's sent requests with their statuses and responses; 'Обновить статусы' asks
    /// the web service through ClassExternalSEI.TestEvents.
    /// </summary>
    public class FrmWebClientEvents : Form
    {
        ClassEnginer enginer;

        public FrmWebClientEvents(ClassEnginer enginer)
        {
            InitializeComponent();
            this.enginer = enginer;
            // Fill passes enginer to Records, so the field must already be assigned at this point.
            Fill();
        }

        void Fill()
        {
            // Clearing first stops a repeated refresh from adding the same rows again.
            listView1.Items.Clear();
            // Sub-items follow the column order set in InitializeComponent: number, date, kind,
            // name, status, response file.
            foreach (ClassSentRequest record in ClassExternalSEI.Records(enginer))
                listView1.Items.Add(new ListViewItem(new[] { record.Number, record.Date.ToString("dd.MM.yyyy HH:mm", ClassMSF.dtfi), record.TypeName, record.Name, record.Status, record.ResponseFile }));
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ClassExternalSEI.TestEvents(enginer);
            // Fill runs only after TestEvents returns, so the grid reads the statuses the check
            // has just updated.
            Fill();
            Cursor = Cursors.Default;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6 });
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "Номер";
            this.columnHeader1.Width = 90;
            this.columnHeader2.Text = "Дата";
            this.columnHeader2.Width = 105;
            this.columnHeader3.Text = "Вид заявки";
            this.columnHeader3.Width = 180;
            this.columnHeader4.Text = "Наименование";
            this.columnHeader4.Width = 140;
            this.columnHeader5.Text = "Статус";
            this.columnHeader5.Width = 90;
            this.columnHeader6.Text = "Файл ответа";
            this.columnHeader6.Width = 300;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            // 
            // btnClose
            // 
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.Text = "Закрыть";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Size = new System.Drawing.Size(140, 25);
            this.btnRefresh.Text = "Обновить статусы";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // FrmWebClientEvents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(920, 320);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Проверка статусов заявок";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnClose;
        private Button btnRefresh;
    }
}
