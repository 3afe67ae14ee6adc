/*
 * Shows one pending request in read-only fields and sends it when the user presses Отправить.
 * ClassExternalSEI supplies the kind name, performs the send and turns the returned status code
 * and answer into the text shown under Результат. The form keeps the engineer in a public field,
 * so code holding the form can read after the send whether access is still granted.
 */
using System;
using System.Net;
using System.Windows.Forms;
using WebExternalKI;

namespace WebClient
{
    /// <summary>
    /// Shows a request and sends it to the web service on 'Отправить'. A refused signature (403)
    /// withdraws access: Enginer becomes null.
    /// </summary>
    public class FrmWebClientRequest : Form
    {
        /// <summary>
        /// Public and cleared on a 403, so a null value after the dialog tells the caller that
        /// access was withdrawn.
        /// </summary>
        public ClassEnginer Enginer;
        ClassRequestTemp request;

        public FrmWebClientRequest(ClassEnginer enginer, ClassRequestTemp request)
        {
            InitializeComponent();
            Enginer = enginer;
            this.request = request;
            textBoxType.Text = ClassExternalSEI.KindName(request);
            textBoxName.Text = request.Name;
            textBoxFile.Text = request.FileName;
            // Size is shown as given with the unit appended; for example, 12 becomes "12 КБ".
            textBoxSize.Text = request.Size + " КБ";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string answer;
            Cursor = Cursors.WaitCursor;
            // The send runs synchronously on the UI thread, and the wait cursor covers the time
            // until the service answers.
            HttpStatusCode code = ClassExternalSEI.Send(Enginer, request, out answer);
            Cursor = Cursors.Default;
            // The result text is built from both the code and the answer, so it is shown for
            // failures as well as successes.
            textBoxResult.Text = ClassExternalSEI.Result(code, answer);
            if (code == HttpStatusCode.Forbidden) Enginer = null;
            // A sent or refused request is not sent again; other errors may be retried.
            btnSend.Enabled = code != HttpStatusCode.OK && code != HttpStatusCode.Forbidden;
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxType = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.textBoxSize = new System.Windows.Forms.TextBox();
            this.textBoxResult = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFile, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSize, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxResult, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.RowCount = 6;
            for (int i = 0; i < 6; i++)
                this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(i == 4 ? System.Windows.Forms.SizeType.Percent : System.Windows.Forms.SizeType.AutoSize, 100F));
            // 
            // labels
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Text = "Вид заявки:";
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Text = "Наименование:";
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Text = "Файл:";
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Text = "Размер:";
            this.label5.AutoSize = true;
            this.label5.Text = "Результат:";
            // 
            // text boxes
            // 
            this.textBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxType.ReadOnly = true;
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.ReadOnly = true;
            this.textBoxFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFile.ReadOnly = true;
            this.textBoxSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSize.ReadOnly = true;
            this.textBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxResult.Multiline = true;
            this.textBoxResult.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Controls.Add(this.btnSend);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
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
            // FrmWebClientRequest
            // 
            this.AcceptButton = this.btnSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(560, 240);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Отправка заявки";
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
        private TextBox textBoxType;
        private TextBox textBoxName;
        private TextBox textBoxFile;
        private TextBox textBoxSize;
        private TextBox textBoxResult;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnClose;
        private Button btnSend;
    }
}
