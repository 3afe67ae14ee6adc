/*
 * Lists the given requests one row each, with kind, name and an empty result column. When
 * 'Отправить' is clicked it sends them in order and writes each answer into its row.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using WebExternalKI;

namespace WebClient
{
    /// <summary>
    /// Sends several requests on 'Отправить' and shows each one's number or error. A refused
    /// signature (403) withdraws access: Enginer becomes null and the rest are not sent.
    /// </summary>
    public class FormWebClientRequests : Form
    {
        /// <summary>
        /// Public so the caller can tell after closing that a 403 withdrew access, which leaves it
        /// null.
        /// </summary>
        public ClassEnginer Enginer;
        List<ClassRequestTemp> reqs;

        public FormWebClientRequests(ClassEnginer enginer, List<ClassRequestTemp> reqs)
        {
            InitializeComponent();
            Enginer = enginer;
            this.reqs = reqs;
            foreach (ClassRequestTemp request in reqs)
                listView1.Items.Add(new ListViewItem(new[] { ClassExternalSEI.KindName(request), request.Name, string.Empty }));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The button stays disabled afterwards, so a batch is sent only once from this form.
            btnSend.Enabled = false;
            Cursor = Cursors.WaitCursor;
            // Rows and reqs share indexes because the constructor added one row per request in
            // order. The loop stops before the next request once Enginer is null.
            for (int i = 0; i < reqs.Count && Enginer != null; i++)
            {
                string answer;
                HttpStatusCode code = ClassExternalSEI.Send(Enginer, reqs[i], out answer);
                listView1.Items[i].SubItems[2].Text = ClassExternalSEI.Result(code, answer);
                if (code == HttpStatusCode.Forbidden) Enginer = null;
                // Repaints the row at once, since the loop holds the UI thread until every request
                // is sent.
                listView1.Update();
            }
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "Вид заявки";
            this.columnHeader1.Width = 200;
            this.columnHeader2.Text = "Наименование";
            this.columnHeader2.Width = 180;
            this.columnHeader3.Text = "Результат";
            this.columnHeader3.Width = 260;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Controls.Add(this.btnSend);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            // 
            // btnClose
            // 
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.Text = "Закрыть";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            this.btnSend.Size = new System.Drawing.Size(100, 25);
            this.btnSend.Text = "Отправить";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // FormWebClientRequests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(660, 300);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Отправка заявок";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnClose;
        private Button btnSend;
    }
}
