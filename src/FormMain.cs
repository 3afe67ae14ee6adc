/*
 * Main window and tray icon of a desktop client that works with one selected signing certificate:
 * it builds cadastral applications and information requests in child dialogs and passes them to
 * sending dialogs. It also offers tools that need less or no activation, such as file signing,
 * signature checks, XSD validation of ZIP or XML packages, and PDF compression and merging. The
 * constructor sets up working folders and shared formats in ClassMSF, then fills the parallel
 * lists enginers and comboBoxCert. Picking an entry makes it the active Enginer only after its
 * user data are filled, access is granted and the database answers. Most actions check, in this
 * order, a selected certificate, a non-null Enginer and filled user data, then run a modal child
 * form whose Request goes on to btnSend_Click. Two timers poll for status changes and new versions
 * and rewire the tray balloon click each time, while InTray turns a user close into a minimize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using WebClient;
using System.Security.AccessControl;
using MapGIS.Engine;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Net;
using Ghostscript;
using MapGIS;
using MapGIS.Data;
using MapGIS.Data.MP;
using System.Threading;
using System.Runtime.InteropServices;

namespace WebExternalKI
{
    /// <summary>
    /// All work here runs on the UI thread, including the Windows Forms timer ticks, so the fields
    /// below are read and written without locking. The fields hold the active certificate context,
    /// the current Request, child window tracking and tray state.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Created in the field initializer. Its ContextMenu is assigned in the constructor and
        /// refilled on every mouse press, and its BalloonTipClicked handler is swapped between the
        /// status action and the version action.
        /// </summary>
        NotifyIcon notifyIcon1 = new NotifyIcon();
        /// <summary>
        /// Red bold update entry for menuStrip1. CheckNewVersion creates it once, when it first
        /// sees a newer version, and sets it back to null after removing it from the strip when no
        /// update is reported.
        /// </summary>
        ToolStripMenuItem tsmi = null;
        /// <summary>
        /// When true, a close started by the user only toggles the window state. The value is
        /// copied from the selected entry's settings, and both explicit exit commands force it to
        /// false.
        /// </summary>
        bool InTray = false;
        /// <summary>
        /// Status polling period in minutes, taken from Enginer.ChekTime; a value of 0 or less
        /// leaves timer1 stopped.
        /// </summary>
        int CheckTime = 0;
        /// <summary>
        /// Copied from Enginer.CheckVersion; it decides whether StartTimer runs timer3 for the
        /// hourly version check.
        /// </summary>
        bool CheckVersion = false;
		/// <summary>
		/// Last answer of ClassMSF.NewVersion. The tray menu reads it to decide whether to add the
		/// update entry.
		/// </summary>
		bool NewVersion = false;
		/// <summary>
		/// The modal child window that is open, or null. SetChildForm sets it and its Disposed
		/// event resets it, so IsParent and the tray handler see only the child currently shown.
		/// </summary>
		Form ChildForm = null;
        /// <summary>
        /// The open file or folder picker registered by SetChildDialog. CommonDialog has no
        /// Activate method, so a tray click activates the main form instead.
        /// </summary>
        CommonDialog ChildDialog = null;
        /// <summary>
        /// Request produced by the last creation dialog and sent by btnSend_Click. Clear empties it
        /// through Request.Clear and keeps the object, so it stays non-null once set.
        /// </summary>
        ClassRequestTemp Request = null;
        /// <summary>
        /// Holds one entry per usable certificate, in the same order as the comboBoxCert items, so
        /// comboBoxCert.SelectedIndex indexes this list directly.
        /// </summary>
        List<ClassEnginer> enginers = new List<ClassEnginer>();
        /// <summary>
        /// The entry that passed activation. While it is null every guarded action reports
        /// restricted access, and both sending dialogs can set it back to null.
        /// </summary>
        ClassEnginer Enginer = null;
        /// <summary>
        /// Last address chosen in the test dialog. It is passed back to FormAddress, so the dialog
        /// reopens with it.
        /// </summary>
        ClassAddress address = null;
        /// <summary>
        /// Browser whose loaded document supplies the cookie string read by wb_DocumentCompleted.
        /// </summary>
        WebBrowser wb = null;
        /// <summary>
        /// Cookie string taken from the browser document; it stays empty until a loaded page
        /// reports cookies.
        /// </summary>
        string cookies = string.Empty;
        /// <summary>
        /// Container that owns the tooltip and both timers created in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// True while a modal child form or a common dialog is registered. In that state the tray
        /// icon brings the child forward instead of offering its menu.
        /// </summary>
        private bool IsParent
        {
            get
            {
                return ChildForm != null || ChildDialog != null;
            }
        }
        /// <summary>
        /// Registers a modal child before ShowDialog. The child is centred on the screen when the
        /// main window is minimized and on the main window otherwise.
        /// </summary>
        private void SetChildForm(Form frm)
        {
            frm.StartPosition = WindowState == FormWindowState.Minimized ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            // The Disposed hook clears the registration when the caller's using block ends, so
            // ChildForm never keeps pointing at a disposed window.
            frm.Disposed += this.frm_Disposed;
            ChildForm = frm;
        }

        /// <summary>
        /// Same registration for common dialogs. They have no StartPosition, so only the Disposed
        /// hook and the slot are set.
        /// </summary>
        private void SetChildDialog(CommonDialog cd)
        {
            cd.Disposed += this.frm_Disposed;
            ChildDialog = cd;
        }

        /// <summary>
        /// Clears both slots whichever child was disposed. This is enough because every child here
        /// is shown modally, so only one is open at a time.
        /// </summary>
        private void frm_Disposed(object sender, EventArgs e)
        {
            ChildForm = null;
            ChildDialog = null;
        }
        /// <summary>
        /// Builds the window and prepares shared settings before certificates are loaded. The order
        /// matters because selecting a sole certificate below already runs the full activation in
        /// comboBoxCert_SelectedIndexChanged.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            // Both buttons start disabled. textBoxRequest_TextChanged and certificate activation
            // turn them on later.
            btnSend.Enabled = false;
            btnCheck.Enabled = false;

            // If loading the first icon resource throws, the smaller icon is used for both the
            // window and the tray icon.
            try
            {
                Icon = Properties.Resources._512;
                notifyIcon1.Icon = Properties.Resources._512;
            }
            catch
            {
                Icon = Properties.Resources._64_1;
                notifyIcon1.Icon = Properties.Resources._64_1;
            }
            // An empty context menu is assigned here so notifyIcon1_MouseClick can refill it on
            // every press.
            notifyIcon1.ContextMenu = new System.Windows.Forms.ContextMenu();
            notifyIcon1.Text = this.Text;
            // The handler is attached to MouseDown, so the menu is rebuilt on the button press,
            // ahead of being shown.
            notifyIcon1.MouseDown += notifyIcon1_MouseClick;
            notifyIcon1.Visible = true;

            // Every working path lives under the executable's folder: the log file plus the temp,
            // settings, request, certificate and KPT folders. Each folder is created when absent,
            // so later code can write into it without checking.
            ClassMSF.LogFile = Application.StartupPath + "\\as-ki-mini.log";
            ClassMSF.TempPath = Application.StartupPath + "\\as-ki-temp\\";
            if (!Directory.Exists(ClassMSF.TempPath)) Directory.CreateDirectory(ClassMSF.TempPath);
            ClassMSF.SettingPath = Application.StartupPath + "\\as-ki-setting\\";
            if (!Directory.Exists(ClassMSF.SettingPath)) Directory.CreateDirectory(ClassMSF.SettingPath);
            ClassMSF.RequestPath = Application.StartupPath + "\\as-ki-request\\";
            if (!Directory.Exists(ClassMSF.RequestPath)) Directory.CreateDirectory(ClassMSF.RequestPath);
            ClassMSF.CertPath = Application.StartupPath + "\\as-ki-cert\\";
            if (!Directory.Exists(ClassMSF.CertPath)) Directory.CreateDirectory(ClassMSF.CertPath);
            ClassMSF.KPTPath = Application.StartupPath + "\\KPT\\";
            if (!Directory.Exists(ClassMSF.KPTPath)) Directory.CreateDirectory(ClassMSF.KPTPath);
            // Shared formats for the whole program: day.month.year short dates, 24-hour times and
            // a dot as decimal separator, so a number prints as 12.5 rather than 12,5.
            ClassMSF.dtfi.ShortDatePattern = "dd.MM.yyyy";
            ClassMSF.dtfi.ShortTimePattern = "HH:mm:ss";
            ClassMSF.nfi.NumberDecimalSeparator = ".";
            // Product name and full version are stored in ClassMSF first. The title is then built
            // from the shortened version.
            ClassMSF.AssemblyProduct = AssemblyProduct;
            ClassMSF.AssemblyVersion = AssemblyVersion;
            this.Text = "АС-КИ-мини v" + GetShotVersion(ClassMSF.AssemblyVersion);

            // Each returned certificate becomes a ClassEnginer, and entries that report Empty are
            // skipped. A null array leaves the list empty, which leads to the no-certificate
            // branch below.
            X509Certificate2[] certs = ClassEnginer.ExistsAndValidationCert();
            if (certs != null)
            {
                foreach (X509Certificate2 cert in certs)
                {
                    ClassEnginer enginer = new ClassEnginer(cert);
                    // Skipping an entry here is safe for the index mapping because the combo box
                    // is filled from this list afterwards.
                    if (!enginer.Empty) enginers.Add(enginer);
                }
            }

            // Items are added in list order, which keeps SelectedIndex aligned with enginers.
            if (enginers.Count > 0)
            {
                foreach (ClassEnginer engnr in enginers)
                    comboBoxCert.Items.Add(engnr.CertName);
                // With exactly one certificate it is selected at once. The SelectedIndexChanged
                // handler then activates it while the constructor is still running.
                if (enginers.Count == 1) comboBoxCert.SelectedIndex = 0;
                comboBoxCert.Focus();
            }
            else
            {
                // With no certificate, the creation, user-data and reference menus are disabled
                // and a placeholder item is selected. Its selection event returns early because
                // enginers is empty.
                createToolStripMenuItem.Enabled = kiToolStripMenuItem.Enabled = tempToolStripMenuItem.Enabled = false;
                comboBoxCert.Items.Add("Программа не нашла ни одной КСКП ЭП на данном компьютере");
                comboBoxCert.SelectedIndex = 0;
                comboBoxCert.Enabled = false;
            }

            // Request is still null at this point, so this call only updates whether textBoxName
            // is enabled.
            fillTextBoxs();
        }

        private string GetShotVersion(string version)
        {
            string result = version;
            while (result.Length > 4)
            {
                if (result.EndsWith(".0"))
                    result = result.Remove(result.Length - 2);
                else
                    break;
            }
            return result;
        }

        /// <summary>
        /// Full four-part version of the executing assembly, the input of GetShotVersion.
        /// </summary>
        private string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Product name from the assembly's AssemblyProduct attribute, or an empty string when the
        /// attribute is absent.
        /// </summary>
        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }




        /// <summary>
        /// Restarts polling from the current fields. StopTimer runs first, so a new interval takes
        /// effect and no timer keeps running under the old settings.
        /// </summary>
        private void StartTimer()
        {
            StopTimer();
            // Converts minutes to milliseconds: CheckTime 5 gives 5 * 60 * 1000 = 300000 ms. With
            // 0 the interval is set to 100 ms, but timer1 is not started.
            timer1.Interval = CheckTime > 0 ? CheckTime * 60 * 1000 : 100;
            if (CheckTime > 0) timer1.Start();
            // timer3 keeps the one-hour interval set in InitializeComponent. It stays stopped
            // while version checks are off.
            if (CheckVersion) timer3.Start();
        }

        /// <summary>
        /// Stops whichever timers are running. It is called at the start of every StartTimer.
        /// </summary>
        private void StopTimer()
        {
            if (timer1.Enabled) timer1.Stop();
            if (timer3.Enabled) timer3.Stop();
        }

        /// <summary>
        /// Activates the chosen certificate. It resets state, makes sure user data exist, checks
        /// access and the database, then sets Enginer, the menus and the timers. Setting
        /// SelectedIndex to -1 inside this handler re-enters it; that nested run only resets state
        /// and returns.
        /// </summary>
        private void comboBoxCert_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enginer is cleared first, so a failed or abandoned activation leaves every guarded
            // action blocked.
            Enginer = null;
            if (enginers.Count == 0) return;

            // Calls ClassMSF.Disconnect again and again until it returns true, before another
            // entry's session is set up. The UI thread waits inside this loop.
            while (!ClassMSF.Disconnect()) { }
            // Clearing the type box fires textBoxRequest_TextChanged, which turns btnCheck on. The
            // lines below turn it off again, so this order must be kept.
            textBoxReqType.Text = string.Empty;
            createToolStripMenuItem.Enabled = false;
            btnCheck.Enabled = false;
            // A cleared selection (-1) stops here, after the reset.
            if (comboBoxCert.SelectedIndex < 0) return;

            // Uses the same index as the combo item, because both lists were filled in one order.
            ClassEnginer enginer = enginers[comboBoxCert.SelectedIndex];
            
            // When user data are not filled, a Yes answer opens the user-data editor. A No answer,
            // or an editor that leaves the data unfilled, clears the selection and reports it.
            if (!enginer.isFill)
            {
                if (MessageBox.Show("Внесите \"Данные Пользователя\"", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {

                    using (FormEnginer form = new FormEnginer(enginer))
                    {
                        SetChildForm(form);
                        // Only an OK result copies the edited data into the list entry and saves
                        // it. On cancel the entry stays unfilled, so the check below rejects it.
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            enginer.Copy(form.enginer);
                            enginer.Save();
                        }
                    }

                    // The data are checked again after the editor, because OK does not by itself
                    // prove that the required data were entered.
                    if (!enginer.isFill)
                    {
                        // This assignment re-enters the handler with -1, which resets state; the
                        // message appears after that nested run.
                        comboBoxCert.SelectedIndex = -1;
                        MessageBox.Show("\"Данные Пользователя\" не внесены");
                        return;
                    }
                    else
                    {
                        enginers[comboBoxCert.SelectedIndex] = enginer;
                    }
                }
                else
                {
                    comboBoxCert.SelectedIndex = -1;
                    MessageBox.Show("\"Данные Пользователя\" не внесены");
                    return;
                }
            }

            // Tray and version settings are read before access is checked, so they stay in effect
            // even when activation fails below.
            InTray = enginer.InTray;
            CheckVersion = enginer.CheckVersion;
            // CreateCC returns an error text, which is empty on success. The title is rebuilt with
            // the access end from ClassMSF.End() whatever the outcome.
            string err = ClassMSF.CreateCC(enginer.NUM);
            this.Text = String.Format("AC-КИ-мини v{0} (доступ до {1})", GetShotVersion(ClassMSF.AssemblyVersion), ClassMSF.End());
            // Activation goes on only when GetCCSEmpty reports false and there is no error text.
            // Otherwise ShowPay shows the error text; an empty one falls back to the default
            // access message.
            if (!ClassMSF.GetCCSEmpty() && string.IsNullOrEmpty(err))
            {
                // A failed database test stops activation with a connection error message, and
                // Enginer stays null.
                if (ClassMSF.TestMySqlConnection())
                {
                    // Only after the database answers is the entry saved, stored as Enginer and
                    // its polling period read.
                    enginer.SaveAsPeson();
                    Enginer = enginer;
                    CheckTime = Enginer.ChekTime;
                    createToolStripMenuItem.Enabled = Enginer != null;
                    btnCheck.Enabled = Enginer != null;
                    // Information requests need a person, organization or municipal certificate,
                    // and the registration submenu is closed only to municipal ones.
                    // notifyIcon1_MouseClick applies the same two rules to the tray menu.
                    gknToolStripMenuItem.Enabled = getGKNsToolStripMenuItem.Enabled = kvirToolStripMenuItem.Enabled = Enginer != null && (Enginer.IsPerson || Enginer.IsOrganization || Enginer.IsMunicipal);
                    gkuToolStripMenuItem.Enabled = Enginer != null && !Enginer.IsMunicipal;
                    // Runs once per successful activation, before the timers start.
                    ClassMSF.TableRosreestr();
                    // Timers start only after Enginer is set, because timer1_Tick does nothing
                    // while it is null.
                    StartTimer();
                }
                else
                {
                    // Error text passed to ShowPay, which also offers the product page.
                    ShowPay("Ошибка подключения к БД");
                    return;
                }
            }
            else
            {
                ShowPay(err);
                return;
            }

            // Version and root-certificate checks run only after a successful activation; each
            // early return above skips them.
            CheckNewVersion();
            CheckRootCertificate();
        }
        /// <summary>
        /// Delegates to Enginer, so it is called only from the end of a successful activation,
        /// where Enginer is set.
        /// </summary>
        private void CheckRootCertificate()
        {
            Enginer.CheckRootCertificate();
        }
        /// <summary>
        /// Asks ClassMSF whether a newer version exists and mirrors the answer in the check mark of
        /// the product-page menu item. A new version brings a balloon whose click opens that page
        /// and adds the update entry; no new version removes that entry.
        /// </summary>
        private void CheckNewVersion()
        {
            string Version = string.Empty;
            // The version text arrives through the out parameter and is used only in the balloon
            // and the entry label.
            NewVersion = ClassMSF.NewVersion(out Version);
            askiminiToolStripMenuItem.Checked = NewVersion;
            if (NewVersion)
            {
                // Both handlers are removed before one is added back, so a balloon click runs
                // exactly one action and repeated checks never stack subscriptions. Removing a
                // handler that is not attached has no effect.
                notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked;
                notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked3;
                notifyIcon1.BalloonTipClicked += notifyIcon1_BalloonTipClicked3;
                notifyIcon1.ShowBalloonTip(2000, "Проверка обновения", string.Format("Вышла новая версия программы АС-КИ-мини v{0}", Version), ToolTipIcon.Info);
                // The entry is built once and reused by later checks, so its label keeps the
                // version text seen first.
                if (tsmi == null)
                {
                    tsmi = new ToolStripMenuItem(string.Format("Доступна новая версия {0}", Version));
                    tsmi.Font = new Font(tsmi.Font, FontStyle.Bold);
                    tsmi.ForeColor = Color.Red;
                    tsmi.Click += tsmi_Click;
                }
            }
            else
            {
                // The entry is removed from the strip and then dropped, so the next update builds
                // a fresh one.
                if (tsmi != null && menuStrip1.Items.Contains(tsmi))
                    menuStrip1.Items.Remove(tsmi);
                tsmi = null;
            }
            // Added only when it is not on the strip yet, so hourly checks do not add duplicates.
            if (tsmi != null && !menuStrip1.Items.Contains(tsmi))
                menuStrip1.Items.Add(tsmi);
        }
        /// <summary>
        /// Explains restricted access, using the default text when the message is empty, and on Yes
        /// opens the product page in the default browser.
        /// </summary>
        private void ShowPay(string mess = "")
        {
            if (string.IsNullOrEmpty(mess))
                mess = "Доступ ограничен. Для оплаты доступа перейдите на сайт АС-КИ-мини.";
            // The question about visiting the site is appended to every message, including error
            // texts from activation.
            if (MessageBox.Show(mess + "\nПерейти на сайт АС-КИ-мини?", "Внимание",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
                Process.Start("http://www.cadastre-tools.example/?page_id=1408");
        }

        /// <summary>
        /// Balloon action after timer1 reports status changes. With an active Enginer it opens the
        /// status dialog, otherwise the access message. It then clears the balloon texts and
        /// unsubscribes itself, so a later balloon of another kind does not run it.
        /// </summary>
        void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            if (Enginer != null) btnCheck_Click(sender, e);
            else ShowPay("");
            notifyIcon1.BalloonTipTitle = string.Empty;
            notifyIcon1.BalloonTipText = string.Empty;
            notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked;
        }

        /// <summary>
        /// Opens the product page; both the menu-strip update entry and the tray update entry use
        /// it.
        /// </summary>
        void tsmi_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.cadastre-tools.example/?page_id=1408");
        }

        /// <summary>
        /// Send is enabled exactly when a request type is shown and Check exactly when none is, so
        /// this handler never enables both together.
        /// </summary>
        private void textBoxRequest_TextChanged(object sender, EventArgs e)
        {
            btnSend.Enabled = !string.IsNullOrEmpty(textBoxReqType.Text);
            btnCheck.Enabled = string.IsNullOrEmpty(textBoxReqType.Text);
        }

        /// <summary>
        /// Without an active Enginer the tray option is dropped, so Close really exits. With one,
        /// Form1_FormClosing may turn the close into a minimize.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (Enginer == null) InTray = false;
            Close();
        }

        /// <summary>
        /// Opens the status dialog for the active Enginer. The current request is cleared first,
        /// even when a guard below stops the action.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }

            // Registered as a child so a tray click brings this dialog forward while it is open.
            using (FrmWebClientEvents form = new FrmWebClientEvents(Enginer))
            {
                SetChildForm(form);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Final sending step shared by every single-request creation handler. It checks the
        /// selection, Enginer, user data, a non-empty Request and its size, then runs the sending
        /// dialog and clears the request.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            // Unfilled user data open the user-data editor instead of sending. The request is
            // kept, so a later Send can go through.
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            // A null Request and a cleared one, with Empty set after Clear, are both refused here.
            if (Request == null || Request.Empty)
            {
                MessageBox.Show("Создайте Заявку");
                return;
            }

            // Request.Size 49999 passes, while 50000 or more is refused; the message states the
            // limit in kilobytes.
            if (Request.Size > 49999)
            {
                MessageBox.Show("Объем ZIP-файла превышает допустимый размер 50000 КБ");
                return;
            }
            if (Enginer != null && !Request.Empty)
            {
                using (FrmWebClientRequest form = new FrmWebClientRequest(Enginer, Request))
                {
                    SetChildForm(form);
                    form.ShowDialog(this);
                    // A sending dialog that ends with a null Enginer drops the main Enginer too.
                    // That blocks guarded actions and leaves timer1_Tick idle until a certificate
                    // is activated again.
                    if (form.Enginer == null) Enginer = null;
                }
            }
            // The request is cleared after the dialog closes, whatever its result.
            Clear();
        }

        /// <summary>
        /// Empties the current request in place and refreshes the boxes. With a null Request only
        /// the enabled state of textBoxName changes.
        /// </summary>
        private void Clear()
        {
            if (Request != null) Request.Clear();
            fillTextBoxs();
        }



        /// <summary>
        /// Shows the About box as a registered child, so a tray click can bring it forward.
        /// </summary>
        private void programmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBox1 box = new AboutBox1())
            {
                SetChildForm(box);
                box.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the product's home page in the default browser.
        /// </summary>
        private void askiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.cadastre-tools.example/");
        }

        /// <summary>
        /// Opens the product page. CheckNewVersion sets this item's check mark when an update
        /// exists.
        /// </summary>
        private void askiminiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.cadastre-tools.example/?page_id=1408");
        }

        /// <summary>
        /// Edits the active Enginer's user data. On OK the edit is copied and saved, and the tray,
        /// version and polling settings are read again before StartTimer restarts the timers. Other
        /// handlers call it when user data are missing.
        /// </summary>
        private void kiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }

            // The form edits data for the active Enginer; only form.enginer is read back, and only
            // on OK.
            using (FormEnginer form = new FormEnginer(Enginer))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Enginer.Copy(form.enginer);
                    Enginer.Save();
                    CheckVersion = Enginer.CheckVersion;
                    InTray = Enginer.InTray;
                    CheckTime = Enginer.ChekTime;
                    StartTimer();
                }
            }
        }

        /// <summary>
        /// Lets the user pick a prepared request and sends it at once through btnSend_Click. The
        /// menu item starts hidden.
        /// </summary>
        private void reqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormSelectReq form = new FormSelectReq(Enginer))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        // The chosen request's Gkn kind is reset to GknType.Empty before it is
                        // shown and sent.
                        Request.Gkn = GknType.Empty;
                        fillTextBoxs();
                        // btnSend_Click repeats the guards and adds the size check, so a request
                        // that fails there is kept for a retry.
                        btnSend_Click(sender, e);
                    }
                }
            }

        }

        /// <summary>
        /// Opens the document-name reference book. Only an OK result saves the copy the form
        /// returns; a cancel discards the edits.
        /// </summary>
        private void docNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            // The book is created for its kind right before editing, so the form always starts
            // from what ClassBook.Create provides.
            ClassBook book = ClassBook.Create(BookType.DocumentName);
            using (FormBook form = new FormBook(book))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    book = form.book;
                    book.Save();
                }
            }
        }

        /// <summary>
        /// Same edit-and-save flow for the book of issuing authorities.
        /// </summary>
        private void issueOrganToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            ClassBook book = ClassBook.Create(BookType.IssueOrgan);
            using (FormBook form = new FormBook(book))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    book = form.book;
                    book.Save();
                }
            }
        }

        /// <summary>
        /// Same edit-and-save flow for the clients book.
        /// </summary>
        private void clientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            ClassBook book = ClassBook.Create(BookType.Client);
            using (FormBook form = new FormBook(book))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    book = form.book;
                    book.Save();
                }
            }
        }

        /// <summary>
        /// Signs one file. With no certificate selected it needs no activation: all certificates
        /// from ExistsAndValidationAllCerts are offered, and a null list, a cancel or a null choice
        /// ends without a message. With a selection it uses that list entry's certificate even when
        /// Enginer is null.
        /// </summary>
        private void signFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                X509Certificate2[] certs = ClassEnginer.ExistsAndValidationAllCerts();
                if (certs != null)
                {
                    X509Certificate2 cert = null;
                    using (FormSelectCert form = new FormSelectCert(certs))
                    {
                        // FormSelectCert is shown without SetChildForm, so a tray click does not
                        // bring it forward.
                        if (form.ShowDialog() != DialogResult.OK) return;
                        cert = form.Cert;
                    }
                    if (cert == null) return;
                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                    {
                        SetChildDialog(openFileDialog1);
                        openFileDialog1.Multiselect = false;
                        if (openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // Sign.SignFile reports success as a bool, and only a success or
                            // failure message follows.
                            if (Sign.SignFile(cert, openFileDialog1.FileName))
                                MessageBox.Show("Операция успешно завершена");
                            else
                                MessageBox.Show("Операция завершена с ошибкой");
                        }
                    }
                }
            }
            else
            {
                ClassEnginer enginer = enginers[comboBoxCert.SelectedIndex];
                using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                {
                    SetChildDialog(openFileDialog1);
                    openFileDialog1.Multiselect = false;
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        if (Sign.SignFile(enginer.X509Cert, openFileDialog1.FileName))
                            MessageBox.Show("Операция успешно завершена");
                        else
                            MessageBox.Show("Операция завершена с ошибкой");
                    }
                }
            }
        }

        /// <summary>
        /// Signs every file of a chosen folder with the selected entry's certificate. Unlike
        /// single-file signing it requires a selection, but it does not require an active Enginer.
        /// </summary>
        private void signPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            ClassEnginer enginer = enginers[comboBoxCert.SelectedIndex];
            using (FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog())
            {
                SetChildDialog(folderBrowserDialog1);
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Sign.SignFiles returns one bool for the whole folder, so the message does
                    // not say which files failed.
                    if (Sign.SignFiles(enginer.X509Cert, folderBrowserDialog1.SelectedPath))
                        MessageBox.Show("Операция успешно завершена");
                    else
                        MessageBox.Show("Операция завершена с ошибкой");
                }
            }
        }

        /// <summary>
        /// Checks a request package against its XSD. A ZIP is unpacked into a fresh GUID-named temp
        /// folder and the XML named like the archive is checked; an XML file is checked in place.
        /// The folder is removed in finally even when unpacking or validation throws, and the
        /// schema handlers below repeat this flow.
        /// </summary>
        private void zayavkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                // A new GUID for each call keeps every extraction in its own folder, so the delete
                // in finally never touches another run's files.
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    // Two filter entries, ZIP and XML; only names starting with req_ are listed.
                    openFileDialog1.Filter = "ZIP-пакет|req_*.zip|XML-файл|req_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        // The extension test goes through ToLower, so REQ_1.ZIP also takes the ZIP
                        // branch.
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            // The XML inside must share the archive's name: req_5.zip is unpacked
                            // and temp\<guid>\req_5.xml is checked. An archive with differently
                            // named content is reported as not found under that path.
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        // A name with neither extension leaves path empty, File.Exists rejects it,
                        // and the message shows an empty file name.
                        if (File.Exists(path))
                        {
                            // The schema is passed as a relative path together with the file.
                            // XMLValidation reports the outcome through Error and Message.
                            string schema = "V17_CR_ZC_REQ_Reqest/CR_ZC_REQ_Reqest.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    // Recursive delete of this call's folder only. For a plain XML file the folder
                    // was never created, so the existence test skips the delete.
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for technical plans with GUOKS_ names, checked against the V02 STD_TP schema.
        /// </summary>
        private void v02STDTPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Технического плана|GUOKS_*.zip|XML-файл Технического плана|GUOKS_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        // Reached with a matching XML only; a GUOKS_ archive without GUOKS_N.xml
                        // inside ends in the not-found message.
                        if (File.Exists(path))
                        {
                            string schema = "V02_STD_TP/STD_TP.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for inspection acts: act_ names, InspectionAct_v01 schema, and act_N.zip must
        /// contain act_N.xml.
        /// </summary>
        private void inspectionActv01ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Акта обследования|act_*.zip|XML-файл Акта обследования|act_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "InspectionAct_v01/InspectionAct/InspectionAct_v01.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for zone_ packages against the V02 STD_ZONE schema.
        /// </summary>
        private void v02ZoneToGKNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Зон|zone_*.zip|XML-файл Зон|zone_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "V02_ZoneToGKN/STD_ZONE.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for ZoneToGKN_ packages against the v03 schema. The v05 handler below accepts
        /// the same names with another schema, so the menu entry chosen decides the version.
        /// </summary>
        private void zoneToGKNv03ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет ZoneToGKN_v03|ZoneToGKN_*.zip|XML-файл ZoneToGKN_v03|ZoneToGKN_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            // The v03 schema sits in a nested ZoneToGKN folder inside
                            // ZoneToGKN_v03.
                            string schema = "ZoneToGKN_v03/ZoneToGKN/ZoneToGKN_v03.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for MapPlan_ packages against the MapPlan_v01 schema.
        /// </summary>
        private void mapPlanv01ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет MapPlan_v01|MapPlan_*.zip|XML-файл MapPlan_v01|MapPlan_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "MapPlan_v01/MapPlan/MapPlan_v01.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for BoundToGKN_ packages against the BoundToGKN_v03 schema.
        /// </summary>
        private void boundToGKNv03ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет BoundToGKN_v03|BoundToGKN_*.zip|XML-файл BoundToGKN_v03|BoundToGKN_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "BoundToGKN_v03/BoundToGKN/BoundToGKN_v03.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for ZoneToGKN_ packages against the v05 schema. The file filter is the same as
        /// in the v03 handler.
        /// </summary>
        private void zoneToGKNv05ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет ZoneToGKN_v05|ZoneToGKN_*.zip|XML-файл ZoneToGKN_v05|ZoneToGKN_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "ZoneToGKN_v05/ZoneToGKN/ZoneToGKN_v05.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for KAISToGKN_ packages against the KAISToGKN_v05 schema.
        /// </summary>
        private void kaisToGKNv05ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет KAISToGKN_v05|KAISToGKN_*.zip|XML-файл KAISToGKN_v05|KAISToGKN_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "KAISToGKN_v05/KAISToGKN/KAISToGKN_v05.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for NaturalObjectsToGKN_ packages against the v03 schema.
        /// </summary>
        private void naturalObjectsToGKNv03ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет NaturalObjectsToGKN_v03|NaturalObjectsToGKN_*.zip|XML-файл NaturalObjectsToGKN_v03|NaturalObjectsToGKN_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "NaturalObjectsToGKN_v03/NaturalObjectsToGKN/NaturalObjectsToGKN_v03.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// Same flow for TerritoryToGKN_ packages against the TerritoryToGKN_v01 schema.
        /// </summary>
        private void territoryToGKNv01ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет TerritoryToGKN_v01|TerritoryToGKN_*.zip|XML-файл TerritoryToGKN_v01|TerritoryToGKN_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "TerritoryToGKN_v01/TerritoryToGKN/TerritoryToGKN_v01.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

		/// <summary>
		/// Same flow for ActForest_ packages. Its schema lies directly in the ActForest_v01 folder,
		/// without a nested folder.
		/// </summary>
		private void actForestv01ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
			{
				SetChildDialog(openFileDialog1);
				string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";
				try
				{
					openFileDialog1.Multiselect = false;
					openFileDialog1.Filter = "ZIP-пакет ActForest_v01|ActForest_*.zip|XML-файл ActForest_v01|ActForest_*.xml";
					if (openFileDialog1.ShowDialog() == DialogResult.OK)
					{
						string path = string.Empty;
						if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
						{
							ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
							path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
						}
						else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
						{
							path = openFileDialog1.FileName;
						}
						if (File.Exists(path))
						{
							string schema = "ActForest_v01/ActForest_v01.xsd";
							XMLValidation validation = new XMLValidation(path, schema);
							if (validation.Error)
							{
								MessageBox.Show(validation.Message);
							}
							else
							{
								MessageBox.Show("Проверка пройдена успешно!!!");
							}
						}
						else
						{
							MessageBox.Show(String.Format("Файл {0} не найден", path));
						}
					}
				}
				finally
				{
					if (Directory.Exists(temppath))
						Directory.Delete(temppath, true);
				}
			}
		}

        /// <summary>
        /// Checks the signature of a chosen file with Sign.VerifyFileSignature, passing the
        /// certificate folder. The returned text is shown as it is, and the ok flag set by
        /// reference picks an information or an error icon.
        /// </summary>
        private void verifyFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                openFileDialog1.Multiselect = false;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    bool ok = false;
                    string text = Sign.VerifyFileSignature(openFileDialog1.FileName, ClassMSF.CertPath, ref ok);
                    MessageBox.Show(text, "Результат проверки", MessageBoxButtons.OK, ok ? MessageBoxIcon.Asterisk : MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Opens the online help in the default browser.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.cadastre-tools.example/helpmini/index.html");
        }



        /// <summary>
        /// Same reload path as the user-data editor, through the parameters form: copy, save, read
        /// the tray, version and polling settings again, restart the timers.
        /// </summary>
        private void parametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }

            using (FormParameters form = new FormParameters(Enginer))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Enginer.Copy(form.enginer);
                    Enginer.Save();
                    CheckVersion = Enginer.CheckVersion;
                    InTray = Enginer.InTray;
                    CheckTime = Enginer.ChekTime;
                    StartTimer();
                }
            }
        }

        /// <summary>
        /// Tray press handler. It first empties the shared context menu, then either brings an open
        /// child forward or, for the right button, rebuilds the menu from the current state. A left
        /// press toggles the window.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Menu.IsParent is true while the menu has items, so this loop runs until the previous
            // build is gone. It is not the form's own IsParent property used just below.
            while (notifyIcon1.ContextMenu.IsParent)
                notifyIcon1.ContextMenu.MenuItems.Clear();

            // While a modal child is open the menu stays empty, so a right click only brings that
            // child forward.
            if (IsParent)
            {
                // Common dialogs cannot be activated, so the main window, their owner, is
                // activated instead.
                if (ChildDialog != null)
                    Activate();
                if (ChildForm != null)
                    ChildForm.Activate();
            }
            else
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The update entry comes first, then the show/hide entry, whose text follows
                    // the current window state.
                    if (NewVersion)
                        notifyIcon1.ContextMenu.MenuItems.Add("Доступна новая версия", tsmi_Click);
                    notifyIcon1.ContextMenu.MenuItems.Add(WindowState == FormWindowState.Minimized ? "Развернуть окно" : "Свернуть окно", showHideMenuItem_Click);
                    // Status, request and registration entries appear only with a selected
                    // certificate and an active Enginer, and follow the kind rules of the menu
                    // strip. Signing and schema entries need only the selection.
                    if (comboBoxCert.SelectedIndex != -1)
                    {
                        if (Enginer != null)
                        {
                            notifyIcon1.ContextMenu.MenuItems.Add("Проверить статусы запросов", btnCheck_Click);
                            if (Enginer.IsPerson || Enginer.IsOrganization || Enginer.IsMunicipal)
                            {
                                notifyIcon1.ContextMenu.MenuItems.Add(new MenuItem());
                                notifyIcon1.ContextMenu.MenuItems.Add("Запрос сведений ГКН", kvToolStripMenuItem_Click);
                                notifyIcon1.ContextMenu.MenuItems.Add("Запрос КВ и КПТ оптом", getGKNsToolStripMenuItem_Click);
                                notifyIcon1.ContextMenu.MenuItems.Add("Запрос КВ из ФИР", kvirToolStripMenuItem_Click);
                            }
                            if (!Enginer.IsMunicipal)
                            {
                                notifyIcon1.ContextMenu.MenuItems.Add(new MenuItem());
                                MenuItem mitm = new MenuItem("Государственный кадастровый учет");
                                mitm.MenuItems.Add("Заявление о постановке на ГКУ ЗУ", mpToolStripMenuItem_Click);
                                mitm.MenuItems.Add("Заявление об учете изменений ЗУ", mpChangeToolStripMenuItem_Click);
                                mitm.MenuItems.Add("Заявление об исправлении ошибки ЗУ", mpFixToolStripMenuItem_Click);
                                mitm.MenuItems.Add("Заявление о внесении доп. документов ЗУ", mpDopToolStripMenuItem_Click);
                                mitm.MenuItems.Add(new MenuItem());
                                mitm.MenuItems.Add("Заявление о постановке на ГКУ ОКС", tpToolStripMenuItem_Click);
                                mitm.MenuItems.Add("Заявление об учете изменений ОКС", tpChangeToolStripMenuItemToolStripMenuItem_Click);
                                mitm.MenuItems.Add("Заявление об исправлении ошибки ОКС", tpFixToolStripMenuItem_Click);
                                mitm.MenuItems.Add("Заявление о внесении доп. документов ОКС", tpDopToolStripMenuItemToolStripMenuItem_Click);
                                mitm.MenuItems.Add(new MenuItem());
                                mitm.MenuItems.Add("Заявление о снятии с государственного учёта ОКС", tpRemoveToolStripMenuItemToolStripMenuItem_Click);
                                notifyIcon1.ContextMenu.MenuItems.Add(mitm);
                            }
                        }
                        // Signing and schema checks are offered for any selected certificate,
                        // whether it is active or not.
                        notifyIcon1.ContextMenu.MenuItems.Add(new MenuItem());

                        MenuItem msignitm = new MenuItem("Подписать ЭП");
                        msignitm.MenuItems.Add("Файл", signFileToolStripMenuItem_Click);
                        msignitm.MenuItems.Add("Файлы в папке", signPathToolStripMenuItem_Click);

                        notifyIcon1.ContextMenu.MenuItems.Add(msignitm);

                        MenuItem mitmCheck = new MenuItem("Проверка XML-схем");

                        // This menu lists fewer schema checks than the menu strip and points to
                        // the same handlers.
                        mitmCheck.MenuItems.Add("Межевой план MP_v06", mPv06ToolStripMenuItem_Click);

                        mitmCheck.MenuItems.Add("Технический план TP_v03", v03tpToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Технический план TPLinear_v03", v03tpLinearToolStripMenuItem_Click);

                        mitmCheck.MenuItems.Add("Акт обследования InspectionAct_v01", inspectionActv01ToolStripMenuItem_Click);

                        mitmCheck.MenuItems.Add("Зоны ZoneToGKN_v03", zoneToGKNv03ToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Зоны BoundToGKN_v03", boundToGKNv03ToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Зоны ZoneToGKN_v05", zoneToGKNv05ToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Зоны KAISToGKN_v05", kaisToGKNv05ToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Зоны NaturalObjectsToGKN_v03", naturalObjectsToGKNv03ToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Зоны MapPlan_v01", mapPlanv01ToolStripMenuItem_Click);
                        mitmCheck.MenuItems.Add("Зоны TerritoryToGKN_v01", territoryToGKNv01ToolStripMenuItem_Click);
						mitmCheck.MenuItems.Add("Зоны ActForest_v01", actForestv01ToolStripMenuItem_Click);

						notifyIcon1.ContextMenu.MenuItems.Add(mitmCheck);
                    }
                    // PDF tools, the signature check, settings, help and exit are added on every
                    // right press made while no child is open.
                    MenuItem mitmPDF = new MenuItem("Действия с PDF");
                    mitmPDF.MenuItems.Add("Сжать", compressPdfToolStripMenuItem_Click);
                    mitmPDF.MenuItems.Add("Объединить", unitePdfToolStripMenuItem_Click);
                    notifyIcon1.ContextMenu.MenuItems.Add(mitmPDF);

                    notifyIcon1.ContextMenu.MenuItems.Add("Проверка подписи файла", verifyFileToolStripMenuItem_Click);
                    MenuItem mitmSettings = new MenuItem("Настройки");
                    mitmSettings.MenuItems.Add("Данные Пользователя", kiToolStripMenuItem_Click);
                    mitmSettings.MenuItems.Add("Данные Заявителей", declarantsToolStripMenuItem1_Click);
                    MenuItem mitmDbs = new MenuItem("Справочники");
                    MenuItem mitmDbs1 = new MenuItem("Документ");
                    mitmDbs1.MenuItems.Add("Наименование", docNameToolStripMenuItem_Click);
                    mitmDbs1.MenuItems.Add("Кто выдал", issueOrganToolStripMenuItem_Click);
                    mitmDbs.MenuItems.Add(mitmDbs1);
                    mitmDbs.MenuItems.Add("Клиенты", clientsToolStripMenuItem_Click);
                    mitmSettings.MenuItems.Add(mitmDbs);
                    mitmSettings.MenuItems.Add("Параметры", parametersToolStripMenuItem_Click);
                    notifyIcon1.ContextMenu.MenuItems.Add(mitmSettings);
                    notifyIcon1.ContextMenu.MenuItems.Add(new MenuItem());
                    notifyIcon1.ContextMenu.MenuItems.Add("Помощь онлайн", helpToolStripMenuItem_Click);
                    notifyIcon1.ContextMenu.MenuItems.Add("Выход", exitMenuItem_Click);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // A left press toggles between minimized and normal.
                    showHideMenuItem_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// A minimized window becomes normal, and any other state becomes minimized.
        /// </summary>
        private void showHideMenuItem_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Explicit exit: InTray is cleared first, so Form1_FormClosing lets the close proceed.
        /// </summary>
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            InTray = false;
            Close();
        }
        /// <summary>
        /// A close started by the user while InTray is set is cancelled and the window is toggled
        /// instead, so an already minimized window is restored. Other close reasons are not
        /// cancelled here.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && InTray)
            {
                e.Cancel = true;
                showHideMenuItem_Click(sender, e);
            }
            // The tray icon stays visible only when the close was cancelled, so it does not remain
            // after the window closes.
            notifyIcon1.Visible = e.Cancel;
        }

        /// <summary>
        /// Periodic status poll. With an active Enginer, ClassExternalSEI.TestEvents is asked for
        /// changes; a true answer shows a warning balloon whose click opens the status dialog.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Enginer != null)
            {
                if (ClassExternalSEI.TestEvents(Enginer))
                {
                    // The same remove-both-then-add pattern as in CheckNewVersion, now pointing
                    // the balloon click at the status action.
                    notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked3;
                    notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked;
                    notifyIcon1.BalloonTipClicked += notifyIcon1_BalloonTipClicked;
                    notifyIcon1.ShowBalloonTip(2000, "Проверка статусов", "Проверьте статусы заявок, есть изменения", ToolTipIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Hourly version check. CheckNewVersion also updates the menu strip and may show a
        /// balloon.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            CheckNewVersion();
        }

        /// <summary>
        /// Balloon action for a new version: it opens the product page, clears the balloon texts
        /// and unsubscribes itself.
        /// </summary>
        void notifyIcon1_BalloonTipClicked3(object sender, EventArgs e)
        {
            Process.Start("http://www.cadastre-tools.example/?page_id=1408");
            notifyIcon1.BalloonTipTitle = string.Empty;
            notifyIcon1.BalloonTipText = string.Empty;
            notifyIcon1.BalloonTipClicked -= notifyIcon1_BalloonTipClicked3;
        }

        /// <summary>
        /// Compresses each selected PDF in place, using a .bak copy as the source. The original is
        /// deleted, PDFConvert.Compress writes a new file under the original name, and the result
        /// is kept only if it is smaller. One summary line per file is collected and shown at the
        /// end.
        /// </summary>
        private void compressPdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                openFileDialog1.Multiselect = true;
                openFileDialog1.Filter = "PDF (*.pdf)|*.pdf";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (string file in openFileDialog1.FileNames)
                        {
                            // The backup name is the full file name plus .bak, such as
                            // plan.pdf.bak; an existing backup is overwritten.
                            string bakname = file + ".bak";
                            bool bakCopied = false;
                            try
                            {
                                // A failed copy skips the file and leaves the original untouched.
                                System.IO.File.Copy(file, bakname, true);
                                bakCopied = true;
                            }
                            catch
                            {
                                bakCopied = false;
                            }
                            if (bakCopied)
                            {
                                // The original is removed before compression so the output can
                                // take its name. If the delete fails, for example because the file
                                // is in use, compression is skipped and the backup stays next to
                                // the original.
                                bool fileDeleted = false;
                                try
                                {
                                    if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
                                    fileDeleted = true;
                                }
                                catch
                                {
                                    fileDeleted = false;
                                }
                                if (fileDeleted)
                                {
                                    PDFConvert p = new PDFConvert();
                                    if (p.Compress(bakname, file, ""))
                                    {
                                        // Waits one second before both file sizes are read.
                                        System.Threading.Thread.Sleep(1000);
                                        double bakSize = ClassMSF.GetFileSize(bakname);
                                        double pdfSize = ClassMSF.GetFileSize(file);
                                        // k is the new size divided by the old one. A 2.0 MB file
                                        // shrunk to 1.5 MB gives k = 0.75 and is kept; one grown
                                        // to 2.2 MB gives k = 1.10, so the backup is copied back
                                        // and removed. When k is below 1 the .bak file stays next
                                        // to the compressed PDF.
                                        double k = pdfSize / bakSize;
                                        if (k >= 1)
                                        {
                                            sb.AppendLine(String.Format("{0} (Отмена k = {1})", file, k.ToString("F2")));
                                            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
                                            System.IO.File.Copy(bakname, file, true);
                                            if (System.IO.File.Exists(bakname)) System.IO.File.Delete(bakname);
                                        }
                                        else
                                        {
                                            sb.AppendLine(String.Format("{0} (Cжатие k = {1})", file, k.ToString("F2")));
                                        }
                                    }
                                    else
                                    {
                                        // A failed compression restores the original from the
                                        // backup and then removes the backup.
                                        sb.AppendLine(String.Format("{0} (Ошибка сжатия)", file));
                                        System.IO.File.Copy(bakname, file, true);
                                        if (System.IO.File.Exists(bakname)) System.IO.File.Delete(bakname);
                                    }
                                }
                                else
                                {
                                    // Reported as a busy file: the original is still in place and
                                    // the new backup remains beside it.
                                    sb.AppendLine(String.Format("{0} (Ошибка: файл занят)", file));
                                }
                            }
                            else
                            {
                                // Reported as a busy backup: nothing was changed for this file.
                                sb.AppendLine(String.Format("{0} (Ошибка: bak-файл занят)", file));
                            }
                        }
                        // All files are reported in one message, in the order the dialog returned
                        // them.
                        MessageBox.Show(sb.ToString());
                    }
                    finally
                    {
                        // The wait cursor is reset even when a file operation throws out of the
                        // loop.
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Merges the selected PDFs, in the order the dialog returns them, into one file chosen in
        /// a save dialog. Cancelling either dialog does nothing, and the save dialog is not
        /// registered as a child.
        /// </summary>
        private void unitePdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                openFileDialog1.Multiselect = true;
                openFileDialog1.Filter = "PDF (*.pdf)|*.pdf";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "PDF (*.pdf)|*.pdf";
                        sfd.DefaultExt = "pdf";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            try
                            {
                                PDFConvert pdf = new PDFConvert();
                                // Merge reports success as a bool; only a done or an error message
                                // follows.
                                if (pdf.Merge(openFileDialog1.FileNames, sfd.FileName))
                                    MessageBox.Show("Готово!");
                                else
                                    MessageBox.Show("Ошибка!");
                            }
                            finally
                            {
                                this.Cursor = Cursors.Default;
                            }
                        }
                    }
                }
            }
        }

        private void zipActToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void btnPaying_ST_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Information request. After the usual guards, FormRequestKV builds the request, and on OK
        /// it is shown and sent at once through btnSend_Click.
        /// </summary>
        private void kvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clear runs before the guards, so even a blocked attempt empties the previous
            // request.
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormRequestKV form = new FormRequestKV(Enginer))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Batch requests. FormRequestGKNs returns a list that goes to FormWebClientRequests
        /// instead of btnSend_Click, so the single-request size check does not apply.
        /// </summary>
        private void getGKNsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            // Starts as an empty list, so a cancelled dialog sends nothing.
            List<ClassRequestTemp> reqs = new List<ClassRequestTemp>();
            using (FormRequestGKNs form = new FormRequestGKNs(Enginer))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    reqs = form.reqs;
                    fillTextBoxs();
                }
            }
            if (reqs.Count > 0)
            {
                using (FormWebClientRequests form = new FormWebClientRequests(Enginer, reqs))
                {
                    SetChildForm(form);
                    form.ShowDialog(this);
                    // As in btnSend_Click, a null Enginer from the sending dialog deactivates the
                    // main one.
                    if (form.Enginer == null) Enginer = null;
                }
            }
        }

        /// <summary>
        /// Information request through FormRequestIR. The menu-strip item starts hidden and
        /// disabled, while the tray menu offers it.
        /// </summary>
        private void kvirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormRequestIR form = new FormRequestIR(Enginer))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Land plot registration application: FormDopDocs opens with ReqType.UploadDocs_MP, and
        /// the returned request is shown and sent at once.
        /// </summary>
        private void mpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            // The ReqType passed to FormDopDocs is the only difference between this handler and
            // the eight that follow.
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.UploadDocs_MP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.Change_MP, the application for changes to a land plot record.
        /// </summary>
        private void mpChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.Change_MP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.AddDocs_MP, for additional documents on a land plot.
        /// </summary>
        private void mpDopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.AddDocs_MP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.UploadDocs_TP, the building registration application.
        /// </summary>
        private void tpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.UploadDocs_TP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.Change_TP, for changes to a building record.
        /// </summary>
        private void tpChangeToolStripMenuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.Change_TP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Request = form.Request;
                    fillTextBoxs();
                    btnSend_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.AddDocs_TP, for additional documents on a building.
        /// </summary>
        private void tpDopToolStripMenuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.AddDocs_TP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.OffStateCadaster_TP, the application to remove a building from
        /// registration.
        /// </summary>
        private void tpRemoveToolStripMenuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.OffStateCadaster_TP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.FixErrors_TP, for error corrections on a building.
        /// </summary>
        private void tpFixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.FixErrors_TP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Request = form.Request;
                    fillTextBoxs();
                    btnSend_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Same flow with ReqType.FixErrors_MP, for error corrections on a land plot.
        /// </summary>
        private void mpFixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
            if (comboBoxCert.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите КСКП ЭП Пользователя");
                comboBoxCert.Focus();
                return;
            }
            if (Enginer == null)
            {
                MessageBox.Show("Доступ ограничен");
                return;
            }
            if (!Enginer.isFill)
            {
                MessageBox.Show("Внесите \"Данные Пользователя\"");
                kiToolStripMenuItem_Click(sender, e);
                return;
            }
            using (FormDopDocs form = new FormDopDocs(Enginer, ReqType.FixErrors_MP))
            {
                SetChildForm(form);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (form.Request != null)
                    {
                        Request = form.Request;
                        fillTextBoxs();
                        btnSend_Click(sender, e);
                    }
                }
            }
        }               

        /// <summary>
        /// When a request exists, copies its type name and title into the boxes; the type box
        /// change then drives the Send and Check buttons. The name box is enabled only while it
        /// holds text.
        /// </summary>
        private void fillTextBoxs()
        {
            if (Request != null)
            {
                textBoxReqType.Text = Request.TypeName();
                textBoxName.Text = Request.Name;
            }
            textBoxName.Enabled = !string.IsNullOrEmpty(textBoxName.Text);
        }


        /// <summary>
        /// Opens the address dialog with the last chosen address and shows the result in the type
        /// box. Filling that box also enables Send through its TextChanged handler. The menu item
        /// starts hidden and disabled.
        /// </summary>
        private void test_Click(object sender, EventArgs e)
        {
            using (FormAddress form = new FormAddress(address))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    address = form.address;
            }
            if (address != null)
                textBoxReqType.Text = address.GetAddress();
        }

        /// <summary>
        /// Opens the declarant certificate list for the default declarant type. It is shown without
        /// an owner and without SetChildForm.
        /// </summary>
        private void declarantsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (FormCertificates form = new FormCertificates(DeclarantType.Default, true))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// MP_v05 check for GKUZU_ packages. The MP_v06 handler below accepts the same names, and
        /// only the schema differs.
        /// </summary>
        private void v05mpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Межевого плана|GKUZU_*.zip|XML-файл Межевого плана|GKUZU_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "MP_v05/MP_v05.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }
        /// <summary>
        /// MP_v06 check for GKUZU_ packages, reached from both the menu strip and the tray menu.
        /// </summary>
        private void mPv06ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Межевого плана|GKUZU_*.zip|XML-файл Межевого плана|GKUZU_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "MP_v06/MP_v06.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        /// <summary>
        /// TP_v03 check for GKUOKS_ packages.
        /// </summary>
        private void v03tpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Технического плана|GKUOKS_*.zip|XML-файл Технического плана|GKUOKS_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "TP_v03/TP_v03.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }
        /// <summary>
        /// TPLinear_v03 check for GKULOKS_ packages. Its schema lies in the TP_v03 folder next to
        /// the TP_v03 schema.
        /// </summary>
        private void v03tpLinearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                SetChildDialog(openFileDialog1);
                string temppath = ClassMSF.TempPath + Guid.NewGuid().ToString() + "\\";

                try
                {
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.Filter = "ZIP-пакет Технического плана|GKULOKS_*.zip|XML-файл Технического плана|GKULOKS_*.xml";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string path = string.Empty;
                        if (openFileDialog1.FileName.ToLower().EndsWith(".zip"))
                        {
                            ClassMSF.ExtractZip(openFileDialog1.FileName, temppath);
                            path = temppath + Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".xml";
                        }
                        else if (openFileDialog1.FileName.ToLower().EndsWith(".xml"))
                        {
                            path = openFileDialog1.FileName;
                        }
                        if (File.Exists(path))
                        {
                            string schema = "TP_v03/TPLinear_v03.xsd";
                            XMLValidation validation = new XMLValidation(path, schema);
                            if (validation.Error)
                            {
                                MessageBox.Show(validation.Message);
                            }
                            else
                            {
                                MessageBox.Show("Проверка пройдена успешно!!!");
                            }
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Файл {0} не найден", path));
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(temppath))
                        Directory.Delete(temppath, true);
                }
            }
        }

        private void firGKNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Takes the cookie string of the loaded page. Once the string is non-empty the browser is
        /// disposed, so later pages are not read.
        /// </summary>
        void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (wb.Document != null)
            {
                cookies = wb.Document.Cookie;
                if (!string.IsNullOrEmpty(cookies)) wb.Dispose();
            }
        }

        /// <summary>
        /// Sends a GET without following redirects and, when the reply sets cookies, replaces cc
        /// with a new container holding them for uri. The return value is null on every path, so
        /// the result travels only through cc.
        /// </summary>
        public string GetRequest(Uri uri, ref CookieContainer cc)
        {
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(uri);
            // Redirects are not followed, so the Set-Cookie header read below is the one from the
            // first reply.
            httpRequest.AllowAutoRedirect = false;
            httpRequest.Method = "GET";
            // The Host header is fixed whatever uri says, and a fixed browser User-Agent and
            // Accept header go with it.
            httpRequest.Host = "rosreestr.ru";
            httpRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:41.0) Gecko/20100101 Firefox/41.0";
            httpRequest.Accept = @"text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            // A null cc is replaced by an empty container for this request only; the caller's
            // variable stays null unless cookies arrive.
            if (cc != null)
                httpRequest.CookieContainer = cc;
            else
                httpRequest.CookieContainer = new CookieContainer();
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                if (httpResponse == null)
                    ClassMSF.logWriter("myHttpWebResponse GET = null");
                else
                    ClassMSF.logWriter("myHttpWebResponse GET = " + httpResponse.StatusDescription);
                // The raw header is passed on to SetCookies, while the log records only whether
                // cookies arrived, never their values.
                string getCookies = httpResponse.Headers[HttpResponseHeader.SetCookie];
                httpResponse.Close();
                ClassMSF.logWriter("getCookies GET = " + (string.IsNullOrEmpty(getCookies) ? "<none>" : "<received>"));
                if (!string.IsNullOrEmpty(getCookies))
                {
                    // A new container replaces the caller's instead of extending it, so cookies
                    // that cc held before are dropped.
                    cc = new CookieContainer();
                    cc.SetCookies(uri, getCookies);
                }
                return null;
            }
            catch (Exception e)
            {
                // Failures, including HTTP error statuses that GetResponse throws as exceptions,
                // are logged, and cc keeps its earlier value.
                ClassMSF.WriteError("GetRequest", e);
                return null;
            }
        }

        /// <summary>
        /// POSTs bytes as UTF-8 plain text with a fixed referer and accept headers. It returns the
        /// reply body decoded as UTF-8, or null when the request fails inside the try.
        /// </summary>
        public string PostRequest(Uri uri, ref CookieContainer cc, byte[] bytes)
        {
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpRequest.AllowAutoRedirect = false;
            httpRequest.Method = "POST";
            httpRequest.Referer = "http://rosreestr.ru/wps/portal/cc_ib_inforesurs_GKN";
            httpRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:41.0) Gecko/20100101 Firefox/41.0";
            httpRequest.Accept = @"text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            httpRequest.Headers.Add("Accept-Language", "ru-RU,ru;q=0.8,en-US;q=0.5,en;q=0.3");
            httpRequest.ContentType = "text/plain;charset=utf-8";
            // Allows 15 s to obtain the response and 40 s for each stream read or write.
            httpRequest.Timeout = 15000;//15 sec                
            httpRequest.ReadWriteTimeout = 40000;//40 sec
            if (cc != null)
                httpRequest.CookieContainer = cc;
            else
                httpRequest.CookieContainer = new CookieContainer();
            // With null bytes no body is written. The body is written before the try, so errors
            // while opening or writing the request stream reach the caller instead of the log.
            if (bytes != null)
            {
                httpRequest.ContentLength = bytes.Length;
                using (Stream dataStream = httpRequest.GetRequestStream())
                {
                    // Write the data to the request stream.
                    dataStream.Write(bytes, 0, bytes.Length);
                    dataStream.Close();
                }
            }
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                if (httpResponse == null)
                    ClassMSF.logWriter("myHttpWebResponse Post = NULL");
                else
                    ClassMSF.logWriter("myHttpWebResponse Post = " + httpResponse.StatusDescription);
                ClassMSF.logWriter("ContentEncoding" + httpResponse.ContentEncoding);
                ClassMSF.logWriter("Location" + httpResponse.Headers[HttpResponseHeader.Location]);
                // The Set-Cookie header of this reply is only logged as present or absent; cc is
                // not reassigned here.
                string getCookies = httpResponse.Headers[HttpResponseHeader.SetCookie];
                ClassMSF.logWriter("getCookies POST = " + (string.IsNullOrEmpty(getCookies) ? "<none>" : "<received>"));
                using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("PostRequest", e);
                return null;
            }
        }

        /// <summary>
        /// Starts a new SRZUonKPT document. It first creates an instance of the COM class
        /// registered under the given CLSID and keeps nothing of it; if the lookup or creation
        /// throws, the error is logged and nothing opens. FormSRZUSetting must then end with OK,
        /// and the map opens only when ClassMSF.SRZUonKPT has been set.
        /// </summary>
        private void newSRZUonKPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Guid riid = Guid.Parse("C368D713-CC5F-40ED-9F53-F84FE197B96A");
                Type type = Type.GetTypeFromCLSID(riid, true);
                ClassMSF.logWriter(type.ToString(), true);
                // Only whether this call throws matters; the created object is discarded.
                Activator.CreateInstance(type);
            }
            catch (Exception e1)
            {
                ClassMSF.WriteError("newSRZUonKPTToolStripMenuItem_Click",e1,true);
                return;
            }
            using (FormSRZUSetting form = new FormSRZUSetting())
            {
                SetChildForm(form);
                if (form.ShowDialog() != DialogResult.OK) return;
            }
            // The settings form communicates through the shared ClassMSF.SRZUonKPT, not through a
            // return value.
            if (ClassMSF.SRZUonKPT != null)
            {
                using (FormMap form = new FormMap())
                {
                    SetChildForm(form);
                    form.ShowDialog();
                }
            }
        }
              

        /// <summary>
        /// Opens a saved .srzu file. The same COM instance step runs first with a different CLSID,
        /// and its failure offers the product page. The file bytes are deserialized from XML into
        /// ClassMSF.SRZUonKPT; if that yields null, the settings form must end with OK before the
        /// map opens.
        /// </summary>
        private void openSRZUonKPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Guid riid = Guid.Parse("B898877F-DC9E-4FBF-B997-B65DC97B72E9");
                ClassMSF.logWriter(riid.ToString(), true);
                Type type = Type.GetTypeFromCLSID(riid, true);
                ClassMSF.logWriter(type.ToString(), true);
                Activator.CreateInstance(type);
            }
            catch (Exception e1)
            {
                ClassMSF.WriteError("openSRZUonKPTToolStripMenuItem_Click",e1,true);
                if (MessageBox.Show("Не установлено дополнение MapWinGIS-Win32\nПерейти на сайт АС-КИ-мини?", "Внимание",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                    Process.Start("http://www.cadastre-tools.example/?page_id=1408");
                return;
            }

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = "Схема расположения ЗУ на КПТ (*.srzu)|*.srzu";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // When FileToBlob returns null, the shared ClassMSF.SRZUonKPT keeps its
                    // earlier value, and the null test below sees that value.
                    byte[] doc = ClassMSF.FileToBlob(ofd.FileName);
                    if (doc != null)
                        ClassMSF.SRZUonKPT = (ClassSRZUonKPT)ClassMSF.DeserializeXML2Obj(doc, typeof(ClassSRZUonKPT), false);
                    if (ClassMSF.SRZUonKPT == null)
                    {
                        using (FormSRZUSetting form = new FormSRZUSetting())
                        {
                            SetChildForm(form);
                            if (form.ShowDialog() != DialogResult.OK) return;
                        }
                    }
                    // The map reads its data from the shared ClassMSF.SRZUonKPT set above or by
                    // the settings form.
                    using (FormMap form = new FormMap())
                    {
                        SetChildForm(form);
                        form.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a chosen GKUZU_ ZIP in FormEditXML as ReqType.MP. The menu item starts hidden and
        /// disabled.
        /// </summary>
        private void editMPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = "Межевой план (GKUZU_*.zip)|GKUZU_*.zip";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    using (FormEditXML form = new FormEditXML(ReqType.MP, ofd.FileName))
                    {
                        SetChildForm(form);
                        form.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a chosen GKUOKS_ ZIP in FormEditXML as ReqType.TP. The menu item starts hidden and
        /// disabled.
        /// </summary>
        private void editTPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = "Технический план (GKUOKS_*.zip)|GKUOKS_*.zip";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    using (FormEditXML form = new FormEditXML(ReqType.TP, ofd.FileName))
                    {
                        SetChildForm(form);
                        form.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container, and with it the tooltip and both timers, before the
        /// base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the layout: a table whose rows hold the menu strip, the certificate row, the
        /// request type row, the request name row and the Send, Check and Close buttons. It then
        /// builds the menu tree with shortcuts and handlers. Several items start hidden or
        /// disabled, timer3 gets a one-hour interval, and timer1's interval is left to StartTimer.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCheck = new System.Windows.Forms.Button();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxCert = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxReqType = new System.Windows.Forms.TextBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gknToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.getGKNsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kvirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gkuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpFixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpDopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tpChangeToolStripMenuItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tpFixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tpDopToolStripMenuItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tpRemoveToolStripMenuItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.srzuOnKPTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newSRZUonKPTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openSRZUonKPTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.egrpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zipActToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.declarantsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tempToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.docToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.docNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.issueOrganToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.parametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.additionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.signToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.signFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.signPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkXmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkXmlMPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mPv06ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zayavkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkXmlTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.v03tpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.v03tpLinearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkXmlActToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.inspectionActv01ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkXmlZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.v02ZoneToGKNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoneToGKNv03ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.boundToGKNv03ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoneToGKNv05ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kAISToGKNv05ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.naturalObjectsToGKNv03ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mapPlanv01ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.territoryToGKNv01ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actForestv01ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verifyFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.compressPdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.unitePdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.InfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.askiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.askiminiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.programmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.menuStrip1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(734, 196);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.label4, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.textBoxName, 1, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 107);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(728, 34);
			this.tableLayoutPanel6.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(123, 13);
			this.label4.TabIndex = 37;
			this.label4.Text = "Наименование Заявки";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.Location = new System.Drawing.Point(205, 7);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(519, 20);
			this.textBoxName.TabIndex = 38;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Controls.Add(this.btnExit, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnSend, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnCheck, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 147);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(728, 46);
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// btnExit
			// 
			this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnExit.Location = new System.Drawing.Point(561, 10);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(90, 26);
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "Закрыть";
			this.toolTip1.SetToolTip(this.btnExit, "Если вы устали отправлять Заявления нажмите здесь");
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnSend
			// 
			this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSend.Location = new System.Drawing.Point(76, 10);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(90, 26);
			this.btnSend.TabIndex = 0;
			this.btnSend.Text = "Отправка";
			this.toolTip1.SetToolTip(this.btnSend, "Здесь вы можете отправить ZIP-пакет Заявления на КУ");
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCheck.Location = new System.Drawing.Point(318, 10);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(90, 26);
			this.btnCheck.TabIndex = 0;
			this.btnCheck.Text = "Проверка";
			this.toolTip1.SetToolTip(this.btnCheck, "Здесь вы можете проверить Статус отправленной на КУ Заявления");
			this.btnCheck.UseVisualStyleBackColor = true;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.comboBoxCert, 1, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 27);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(728, 34);
			this.tableLayoutPanel3.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(183, 13);
			this.label1.TabIndex = 46;
			this.label1.Text = "Выберите КСКП ЭП Пользователя";
			// 
			// comboBoxCert
			// 
			this.comboBoxCert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCert.FormattingEnabled = true;
			this.comboBoxCert.Location = new System.Drawing.Point(205, 6);
			this.comboBoxCert.Name = "comboBoxCert";
			this.comboBoxCert.Size = new System.Drawing.Size(519, 21);
			this.comboBoxCert.TabIndex = 45;
			this.toolTip1.SetToolTip(this.comboBoxCert, "Выберите КСКП ЭП Пользователя");
			this.comboBoxCert.SelectedIndexChanged += new System.EventHandler(this.comboBoxCert_SelectedIndexChanged);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.textBoxReqType, 1, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 67);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(728, 34);
			this.tableLayoutPanel4.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 46;
			this.label2.Text = "Вид Заявки";
			// 
			// textBoxReqType
			// 
			this.textBoxReqType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxReqType.Location = new System.Drawing.Point(205, 7);
			this.textBoxReqType.Name = "textBoxReqType";
			this.textBoxReqType.ReadOnly = true;
			this.textBoxReqType.Size = new System.Drawing.Size(519, 20);
			this.textBoxReqType.TabIndex = 1;
			this.textBoxReqType.TextChanged += new System.EventHandler(this.textBoxRequest_TextChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.additionsToolStripMenuItem,
            this.InfoToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(734, 24);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// createToolStripMenuItem
			// 
			this.createToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reqToolStripMenuItem,
            this.gknToolStripMenuItem,
            this.getGKNsToolStripMenuItem,
            this.kvirToolStripMenuItem,
            this.gkuToolStripMenuItem,
            this.srzuOnKPTToolStripMenuItem,
            this.editXMLToolStripMenuItem,
            this.egrpToolStripMenuItem,
            this.zipActToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.createToolStripMenuItem.Enabled = false;
			this.createToolStripMenuItem.Name = "createToolStripMenuItem";
			this.createToolStripMenuItem.Size = new System.Drawing.Size(102, 20);
			this.createToolStripMenuItem.Text = "Создать Заявку";
			// 
			// reqToolStripMenuItem
			// 
			this.reqToolStripMenuItem.Name = "reqToolStripMenuItem";
			this.reqToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt)));
			this.reqToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.reqToolStripMenuItem.Text = "Выбрать готовую заявку";
			this.reqToolStripMenuItem.Visible = false;
			this.reqToolStripMenuItem.Click += new System.EventHandler(this.reqToolStripMenuItem_Click);
			// 
			// gknToolStripMenuItem
			// 
			this.gknToolStripMenuItem.Name = "gknToolStripMenuItem";
			this.gknToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
			this.gknToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.gknToolStripMenuItem.Text = "Запрос сведений ГКН";
			this.gknToolStripMenuItem.ToolTipText = "Если не активно, значит Ваша ЭП не поддерживает запрос сведений ГКН\r\nДля поддержк" +
    "и необходима ЭП физического лица (обратитесь в Ваш УЦ)";
			this.gknToolStripMenuItem.Click += new System.EventHandler(this.kvToolStripMenuItem_Click);
			// 
			// getGKNsToolStripMenuItem
			// 
			this.getGKNsToolStripMenuItem.Name = "getGKNsToolStripMenuItem";
			this.getGKNsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.getGKNsToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.getGKNsToolStripMenuItem.Text = "Запрос КВ и КПТ оптом";
			this.getGKNsToolStripMenuItem.Click += new System.EventHandler(this.getGKNsToolStripMenuItem_Click);
			// 
			// kvirToolStripMenuItem
			// 
			this.kvirToolStripMenuItem.Enabled = false;
			this.kvirToolStripMenuItem.Name = "kvirToolStripMenuItem";
			this.kvirToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
			this.kvirToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.kvirToolStripMenuItem.Text = "Запрос КВ из ФИР";
			this.kvirToolStripMenuItem.Visible = false;
			this.kvirToolStripMenuItem.Click += new System.EventHandler(this.kvirToolStripMenuItem_Click);
			// 
			// gkuToolStripMenuItem
			// 
			this.gkuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpToolStripMenuItem,
            this.mpChangeToolStripMenuItem,
            this.mpFixToolStripMenuItem,
            this.mpDopToolStripMenuItem,
            this.toolStripSeparator2,
            this.tpToolStripMenuItem,
            this.tpChangeToolStripMenuItemToolStripMenuItem,
            this.tpFixToolStripMenuItem,
            this.tpDopToolStripMenuItemToolStripMenuItem,
            this.toolStripSeparator3,
            this.tpRemoveToolStripMenuItemToolStripMenuItem});
			this.gkuToolStripMenuItem.Name = "gkuToolStripMenuItem";
			this.gkuToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.gkuToolStripMenuItem.Text = "Государственный кадастровый учет";
			this.gkuToolStripMenuItem.ToolTipText = "Если не активно, значит Ваша ЭП не является ЭП Кадастрового инженера";
			// 
			// mpToolStripMenuItem
			// 
			this.mpToolStripMenuItem.Name = "mpToolStripMenuItem";
			this.mpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Alt)));
			this.mpToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.mpToolStripMenuItem.Text = "Заявление о постановке на ГКУ ЗУ";
			this.mpToolStripMenuItem.ToolTipText = "Создание Заявления о постановке на кадастровый учет объекта недвижимости";
			this.mpToolStripMenuItem.Click += new System.EventHandler(this.mpToolStripMenuItem_Click);
			// 
			// mpChangeToolStripMenuItem
			// 
			this.mpChangeToolStripMenuItem.Name = "mpChangeToolStripMenuItem";
			this.mpChangeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Alt)));
			this.mpChangeToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.mpChangeToolStripMenuItem.Text = "Заявление о государственном учете изменений ЗУ";
			this.mpChangeToolStripMenuItem.Click += new System.EventHandler(this.mpChangeToolStripMenuItem_Click);
			// 
			// mpFixToolStripMenuItem
			// 
			this.mpFixToolStripMenuItem.Name = "mpFixToolStripMenuItem";
			this.mpFixToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.J | System.Windows.Forms.Keys.Alt)));
			this.mpFixToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.mpFixToolStripMenuItem.Text = "Заявление об исправлении кадастровой ошибки ЗУ";
			this.mpFixToolStripMenuItem.Click += new System.EventHandler(this.mpFixToolStripMenuItem_Click);
			// 
			// mpDopToolStripMenuItem
			// 
			this.mpDopToolStripMenuItem.Name = "mpDopToolStripMenuItem";
			this.mpDopToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt)));
			this.mpDopToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.mpDopToolStripMenuItem.Text = "Заявление о внесении доп. документов ЗУ";
			this.mpDopToolStripMenuItem.ToolTipText = "Создание Заявления о представлении дополнительных документов на кадастровый учет";
			this.mpDopToolStripMenuItem.Click += new System.EventHandler(this.mpDopToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(406, 6);
			// 
			// tpToolStripMenuItem
			// 
			this.tpToolStripMenuItem.Name = "tpToolStripMenuItem";
			this.tpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Alt)));
			this.tpToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.tpToolStripMenuItem.Text = "Заявление о постановке на ГКУ ОКС";
			this.tpToolStripMenuItem.ToolTipText = "Создание Заявления о постановке на государственный учет объекта капитального стр" +
    "оительства";
			this.tpToolStripMenuItem.Click += new System.EventHandler(this.tpToolStripMenuItem_Click);
			// 
			// tpChangeToolStripMenuItemToolStripMenuItem
			// 
			this.tpChangeToolStripMenuItemToolStripMenuItem.Name = "tpChangeToolStripMenuItemToolStripMenuItem";
			this.tpChangeToolStripMenuItemToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt)));
			this.tpChangeToolStripMenuItemToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.tpChangeToolStripMenuItemToolStripMenuItem.Text = "Заявление о государственном учете изменений ОКС";
			this.tpChangeToolStripMenuItemToolStripMenuItem.Click += new System.EventHandler(this.tpChangeToolStripMenuItemToolStripMenuItem_Click);
			// 
			// tpFixToolStripMenuItem
			// 
			this.tpFixToolStripMenuItem.Name = "tpFixToolStripMenuItem";
			this.tpFixToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Alt)));
			this.tpFixToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.tpFixToolStripMenuItem.Text = "Заявление об исправлении кадастровой ошибки ОКС";
			this.tpFixToolStripMenuItem.Click += new System.EventHandler(this.tpFixToolStripMenuItem_Click);
			// 
			// tpDopToolStripMenuItemToolStripMenuItem
			// 
			this.tpDopToolStripMenuItemToolStripMenuItem.Name = "tpDopToolStripMenuItemToolStripMenuItem";
			this.tpDopToolStripMenuItemToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt)));
			this.tpDopToolStripMenuItemToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.tpDopToolStripMenuItemToolStripMenuItem.Text = "Заявление о внесении доп. документов ОКС";
			this.tpDopToolStripMenuItemToolStripMenuItem.Click += new System.EventHandler(this.tpDopToolStripMenuItemToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(406, 6);
			// 
			// tpRemoveToolStripMenuItemToolStripMenuItem
			// 
			this.tpRemoveToolStripMenuItemToolStripMenuItem.Name = "tpRemoveToolStripMenuItemToolStripMenuItem";
			this.tpRemoveToolStripMenuItemToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Alt)));
			this.tpRemoveToolStripMenuItemToolStripMenuItem.Size = new System.Drawing.Size(409, 22);
			this.tpRemoveToolStripMenuItemToolStripMenuItem.Text = "Заявление о снятии с государственного учёта ОКС";
			this.tpRemoveToolStripMenuItemToolStripMenuItem.Click += new System.EventHandler(this.tpRemoveToolStripMenuItemToolStripMenuItem_Click);
			// 
			// srzuOnKPTToolStripMenuItem
			// 
			this.srzuOnKPTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSRZUonKPTToolStripMenuItem,
            this.openSRZUonKPTToolStripMenuItem});
			this.srzuOnKPTToolStripMenuItem.Enabled = false;
			this.srzuOnKPTToolStripMenuItem.Name = "srzuOnKPTToolStripMenuItem";
			this.srzuOnKPTToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.srzuOnKPTToolStripMenuItem.Text = "Схема расположения ЗУ на КПТ";
			this.srzuOnKPTToolStripMenuItem.Visible = false;
			// 
			// newSRZUonKPTToolStripMenuItem
			// 
			this.newSRZUonKPTToolStripMenuItem.Name = "newSRZUonKPTToolStripMenuItem";
			this.newSRZUonKPTToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.newSRZUonKPTToolStripMenuItem.Text = "Новый";
			this.newSRZUonKPTToolStripMenuItem.Click += new System.EventHandler(this.newSRZUonKPTToolStripMenuItem_Click);
			// 
			// openSRZUonKPTToolStripMenuItem
			// 
			this.openSRZUonKPTToolStripMenuItem.Name = "openSRZUonKPTToolStripMenuItem";
			this.openSRZUonKPTToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.openSRZUonKPTToolStripMenuItem.Text = "Открыть";
			this.openSRZUonKPTToolStripMenuItem.Click += new System.EventHandler(this.openSRZUonKPTToolStripMenuItem_Click);
			// 
			// editXMLToolStripMenuItem
			// 
			this.editXMLToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMPToolStripMenuItem,
            this.editTPToolStripMenuItem});
			this.editXMLToolStripMenuItem.Enabled = false;
			this.editXMLToolStripMenuItem.Name = "editXMLToolStripMenuItem";
			this.editXMLToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.editXMLToolStripMenuItem.Text = "Просмотр XML";
			this.editXMLToolStripMenuItem.Visible = false;
			// 
			// editMPToolStripMenuItem
			// 
			this.editMPToolStripMenuItem.Name = "editMPToolStripMenuItem";
			this.editMPToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.editMPToolStripMenuItem.Text = "Межевой план";
			this.editMPToolStripMenuItem.Click += new System.EventHandler(this.editMPToolStripMenuItem_Click);
			// 
			// editTPToolStripMenuItem
			// 
			this.editTPToolStripMenuItem.Name = "editTPToolStripMenuItem";
			this.editTPToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.editTPToolStripMenuItem.Text = "Технический план";
			this.editTPToolStripMenuItem.Click += new System.EventHandler(this.editTPToolStripMenuItem_Click);
			// 
			// egrpToolStripMenuItem
			// 
			this.egrpToolStripMenuItem.Enabled = false;
			this.egrpToolStripMenuItem.Name = "egrpToolStripMenuItem";
			this.egrpToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.egrpToolStripMenuItem.Text = "Запрос сведений ЕГРП (в разработке)";
			this.egrpToolStripMenuItem.Visible = false;
			// 
			// zipActToolStripMenuItem
			// 
			this.zipActToolStripMenuItem.Enabled = false;
			this.zipActToolStripMenuItem.Name = "zipActToolStripMenuItem";
			this.zipActToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.zipActToolStripMenuItem.Text = "ZIP-пакет Акта обследования (с версии 3.0)";
			this.zipActToolStripMenuItem.Visible = false;
			this.zipActToolStripMenuItem.Click += new System.EventHandler(this.zipActToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(309, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
			this.exitToolStripMenuItem.Text = "Выход из программы";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kiToolStripMenuItem,
            this.declarantsToolStripMenuItem1,
            this.tempToolStripMenuItem,
            this.parametersToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
			this.settingsToolStripMenuItem.Text = "Настройки";
			// 
			// kiToolStripMenuItem
			// 
			this.kiToolStripMenuItem.Name = "kiToolStripMenuItem";
			this.kiToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.kiToolStripMenuItem.Text = "Данные Пользователя";
			this.kiToolStripMenuItem.ToolTipText = "Данные о Кадастровом инженере";
			this.kiToolStripMenuItem.Click += new System.EventHandler(this.kiToolStripMenuItem_Click);
			// 
			// declarantsToolStripMenuItem1
			// 
			this.declarantsToolStripMenuItem1.Name = "declarantsToolStripMenuItem1";
			this.declarantsToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
			this.declarantsToolStripMenuItem1.Text = "Данные Заявителей";
			this.declarantsToolStripMenuItem1.Click += new System.EventHandler(this.declarantsToolStripMenuItem1_Click);
			// 
			// tempToolStripMenuItem
			// 
			this.tempToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.docToolStripMenuItem,
            this.clientsToolStripMenuItem});
			this.tempToolStripMenuItem.Name = "tempToolStripMenuItem";
			this.tempToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.tempToolStripMenuItem.Text = "Справочники";
			// 
			// docToolStripMenuItem
			// 
			this.docToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.docNameToolStripMenuItem,
            this.issueOrganToolStripMenuItem});
			this.docToolStripMenuItem.Name = "docToolStripMenuItem";
			this.docToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.docToolStripMenuItem.Text = "Документ";
			this.docToolStripMenuItem.ToolTipText = "Справочники используются для облегчения ввода данных при создании Заявлений";
			// 
			// docNameToolStripMenuItem
			// 
			this.docNameToolStripMenuItem.Name = "docNameToolStripMenuItem";
			this.docNameToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.docNameToolStripMenuItem.Text = "Наименование";
			this.docNameToolStripMenuItem.ToolTipText = "Справочник Наименований документов";
			this.docNameToolStripMenuItem.Click += new System.EventHandler(this.docNameToolStripMenuItem_Click);
			// 
			// issueOrganToolStripMenuItem
			// 
			this.issueOrganToolStripMenuItem.Name = "issueOrganToolStripMenuItem";
			this.issueOrganToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.issueOrganToolStripMenuItem.Text = "Кто выдал";
			this.issueOrganToolStripMenuItem.ToolTipText = "Справочник Кто выдал документ";
			this.issueOrganToolStripMenuItem.Click += new System.EventHandler(this.issueOrganToolStripMenuItem_Click);
			// 
			// clientsToolStripMenuItem
			// 
			this.clientsToolStripMenuItem.Name = "clientsToolStripMenuItem";
			this.clientsToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.clientsToolStripMenuItem.Text = "Клиенты";
			this.clientsToolStripMenuItem.Click += new System.EventHandler(this.clientsToolStripMenuItem_Click);
			// 
			// parametersToolStripMenuItem
			// 
			this.parametersToolStripMenuItem.Name = "parametersToolStripMenuItem";
			this.parametersToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.parametersToolStripMenuItem.Text = "Параметры";
			this.parametersToolStripMenuItem.Click += new System.EventHandler(this.parametersToolStripMenuItem_Click);
			// 
			// additionsToolStripMenuItem
			// 
			this.additionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signToolStripMenuItem,
            this.checkXmlToolStripMenuItem,
            this.verifyFileToolStripMenuItem,
            this.compressPdfToolStripMenuItem,
            this.unitePdfToolStripMenuItem,
            this.testToolStripMenuItem,
            this.firToolStripMenuItem});
			this.additionsToolStripMenuItem.Name = "additionsToolStripMenuItem";
			this.additionsToolStripMenuItem.Size = new System.Drawing.Size(107, 20);
			this.additionsToolStripMenuItem.Text = "Дополнительно";
			// 
			// signToolStripMenuItem
			// 
			this.signToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signFileToolStripMenuItem,
            this.signPathToolStripMenuItem});
			this.signToolStripMenuItem.Name = "signToolStripMenuItem";
			this.signToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.signToolStripMenuItem.Text = "Подписать ЭП";
			// 
			// signFileToolStripMenuItem
			// 
			this.signFileToolStripMenuItem.Name = "signFileToolStripMenuItem";
			this.signFileToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.signFileToolStripMenuItem.Text = "Файл";
			this.signFileToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты\r\nДля работы данного раздела необходимо выбрать Э" +
    "П КИ";
			this.signFileToolStripMenuItem.Click += new System.EventHandler(this.signFileToolStripMenuItem_Click);
			// 
			// signPathToolStripMenuItem
			// 
			this.signPathToolStripMenuItem.Name = "signPathToolStripMenuItem";
			this.signPathToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.signPathToolStripMenuItem.Text = "Файлы в папке";
			this.signPathToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты\r\nДля работы данного раздела необходимо выбрать Э" +
    "П КИ";
			this.signPathToolStripMenuItem.Click += new System.EventHandler(this.signPathToolStripMenuItem_Click);
			// 
			// checkXmlToolStripMenuItem
			// 
			this.checkXmlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkXmlMPToolStripMenuItem,
            this.checkXmlTPToolStripMenuItem,
            this.checkXmlActToolStripMenuItem,
            this.checkXmlZoneToolStripMenuItem});
			this.checkXmlToolStripMenuItem.Name = "checkXmlToolStripMenuItem";
			this.checkXmlToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.checkXmlToolStripMenuItem.Text = "Проверка XML-схем";
			// 
			// checkXmlMPToolStripMenuItem
			// 
			this.checkXmlMPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mPv06ToolStripMenuItem,
            this.zayavkaToolStripMenuItem});
			this.checkXmlMPToolStripMenuItem.Name = "checkXmlMPToolStripMenuItem";
			this.checkXmlMPToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.checkXmlMPToolStripMenuItem.Text = "Межевой план";
			// 
			// mPv06ToolStripMenuItem
			// 
			this.mPv06ToolStripMenuItem.Name = "mPv06ToolStripMenuItem";
			this.mPv06ToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
			this.mPv06ToolStripMenuItem.Text = "MP_v06";
			this.mPv06ToolStripMenuItem.Click += new System.EventHandler(this.mPv06ToolStripMenuItem_Click);
			// 
			// zayavkaToolStripMenuItem
			// 
			this.zayavkaToolStripMenuItem.Enabled = false;
			this.zayavkaToolStripMenuItem.Name = "zayavkaToolStripMenuItem";
			this.zayavkaToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
			this.zayavkaToolStripMenuItem.Text = "zayavka";
			this.zayavkaToolStripMenuItem.Visible = false;
			this.zayavkaToolStripMenuItem.Click += new System.EventHandler(this.zayavkaToolStripMenuItem_Click);
			// 
			// checkXmlTPToolStripMenuItem
			// 
			this.checkXmlTPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.v03tpToolStripMenuItem,
            this.v03tpLinearToolStripMenuItem});
			this.checkXmlTPToolStripMenuItem.Name = "checkXmlTPToolStripMenuItem";
			this.checkXmlTPToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.checkXmlTPToolStripMenuItem.Text = "Технический план";
			// 
			// v03tpToolStripMenuItem
			// 
			this.v03tpToolStripMenuItem.Name = "v03tpToolStripMenuItem";
			this.v03tpToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.v03tpToolStripMenuItem.Text = "TP_v03";
			this.v03tpToolStripMenuItem.Click += new System.EventHandler(this.v03tpToolStripMenuItem_Click);
			// 
			// v03tpLinearToolStripMenuItem
			// 
			this.v03tpLinearToolStripMenuItem.Name = "v03tpLinearToolStripMenuItem";
			this.v03tpLinearToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.v03tpLinearToolStripMenuItem.Text = "TPLinear_v03";
			this.v03tpLinearToolStripMenuItem.Click += new System.EventHandler(this.v03tpLinearToolStripMenuItem_Click);
			// 
			// checkXmlActToolStripMenuItem
			// 
			this.checkXmlActToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inspectionActv01ToolStripMenuItem});
			this.checkXmlActToolStripMenuItem.Name = "checkXmlActToolStripMenuItem";
			this.checkXmlActToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.checkXmlActToolStripMenuItem.Text = "Акт обследования";
			// 
			// inspectionActv01ToolStripMenuItem
			// 
			this.inspectionActv01ToolStripMenuItem.Name = "inspectionActv01ToolStripMenuItem";
			this.inspectionActv01ToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.inspectionActv01ToolStripMenuItem.Text = "InspectionAct_v01";
			this.inspectionActv01ToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты";
			this.inspectionActv01ToolStripMenuItem.Click += new System.EventHandler(this.inspectionActv01ToolStripMenuItem_Click);
			// 
			// checkXmlZoneToolStripMenuItem
			// 
			this.checkXmlZoneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.v02ZoneToGKNToolStripMenuItem,
            this.zoneToGKNv03ToolStripMenuItem,
            this.boundToGKNv03ToolStripMenuItem,
            this.zoneToGKNv05ToolStripMenuItem,
            this.kAISToGKNv05ToolStripMenuItem,
            this.naturalObjectsToGKNv03ToolStripMenuItem,
            this.mapPlanv01ToolStripMenuItem,
            this.territoryToGKNv01ToolStripMenuItem,
            this.actForestv01ToolStripMenuItem});
			this.checkXmlZoneToolStripMenuItem.Name = "checkXmlZoneToolStripMenuItem";
			this.checkXmlZoneToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.checkXmlZoneToolStripMenuItem.Text = "Зоны";
			// 
			// v02ZoneToGKNToolStripMenuItem
			// 
			this.v02ZoneToGKNToolStripMenuItem.Name = "v02ZoneToGKNToolStripMenuItem";
			this.v02ZoneToGKNToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.v02ZoneToGKNToolStripMenuItem.Text = "V02_ZoneToGKN";
			this.v02ZoneToGKNToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты";
			this.v02ZoneToGKNToolStripMenuItem.Visible = false;
			this.v02ZoneToGKNToolStripMenuItem.Click += new System.EventHandler(this.v02ZoneToGKNToolStripMenuItem_Click);
			// 
			// zoneToGKNv03ToolStripMenuItem
			// 
			this.zoneToGKNv03ToolStripMenuItem.Name = "zoneToGKNv03ToolStripMenuItem";
			this.zoneToGKNv03ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.zoneToGKNv03ToolStripMenuItem.Tag = "";
			this.zoneToGKNv03ToolStripMenuItem.Text = "ZoneToGKN_v03";
			this.zoneToGKNv03ToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты";
			this.zoneToGKNv03ToolStripMenuItem.Click += new System.EventHandler(this.zoneToGKNv03ToolStripMenuItem_Click);
			// 
			// boundToGKNv03ToolStripMenuItem
			// 
			this.boundToGKNv03ToolStripMenuItem.Name = "boundToGKNv03ToolStripMenuItem";
			this.boundToGKNv03ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.boundToGKNv03ToolStripMenuItem.Tag = "";
			this.boundToGKNv03ToolStripMenuItem.Text = "BoundToGKN_v03";
			this.boundToGKNv03ToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты";
			this.boundToGKNv03ToolStripMenuItem.Click += new System.EventHandler(this.boundToGKNv03ToolStripMenuItem_Click);
			// 
			// zoneToGKNv05ToolStripMenuItem
			// 
			this.zoneToGKNv05ToolStripMenuItem.Name = "zoneToGKNv05ToolStripMenuItem";
			this.zoneToGKNv05ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.zoneToGKNv05ToolStripMenuItem.Text = "ZoneToGKN_v05";
			this.zoneToGKNv05ToolStripMenuItem.Click += new System.EventHandler(this.zoneToGKNv05ToolStripMenuItem_Click);
			// 
			// kAISToGKNv05ToolStripMenuItem
			// 
			this.kAISToGKNv05ToolStripMenuItem.Name = "kAISToGKNv05ToolStripMenuItem";
			this.kAISToGKNv05ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.kAISToGKNv05ToolStripMenuItem.Text = "KAISToGKN_v05";
			this.kAISToGKNv05ToolStripMenuItem.Click += new System.EventHandler(this.kaisToGKNv05ToolStripMenuItem_Click);
			// 
			// naturalObjectsToGKNv03ToolStripMenuItem
			// 
			this.naturalObjectsToGKNv03ToolStripMenuItem.Name = "naturalObjectsToGKNv03ToolStripMenuItem";
			this.naturalObjectsToGKNv03ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.naturalObjectsToGKNv03ToolStripMenuItem.Text = "NaturalObjectsToGKN_v03";
			this.naturalObjectsToGKNv03ToolStripMenuItem.Click += new System.EventHandler(this.naturalObjectsToGKNv03ToolStripMenuItem_Click);
			// 
			// mapPlanv01ToolStripMenuItem
			// 
			this.mapPlanv01ToolStripMenuItem.Name = "mapPlanv01ToolStripMenuItem";
			this.mapPlanv01ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.mapPlanv01ToolStripMenuItem.Text = "MapPlan_v01";
			this.mapPlanv01ToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты";
			this.mapPlanv01ToolStripMenuItem.Click += new System.EventHandler(this.mapPlanv01ToolStripMenuItem_Click);
			// 
			// territoryToGKNv01ToolStripMenuItem
			// 
			this.territoryToGKNv01ToolStripMenuItem.Name = "territoryToGKNv01ToolStripMenuItem";
			this.territoryToGKNv01ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.territoryToGKNv01ToolStripMenuItem.Text = "TerritoryToGKN_v01";
			this.territoryToGKNv01ToolStripMenuItem.Click += new System.EventHandler(this.territoryToGKNv01ToolStripMenuItem_Click);
			// 
			// actForestv01ToolStripMenuItem
			// 
			this.actForestv01ToolStripMenuItem.Name = "actForestv01ToolStripMenuItem";
			this.actForestv01ToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.actForestv01ToolStripMenuItem.Text = "ActForest_v01";
			this.actForestv01ToolStripMenuItem.Click += new System.EventHandler(this.actForestv01ToolStripMenuItem_Click);
			// 
			// verifyFileToolStripMenuItem
			// 
			this.verifyFileToolStripMenuItem.Name = "verifyFileToolStripMenuItem";
			this.verifyFileToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.verifyFileToolStripMenuItem.Text = "Проверка подписи файла";
			this.verifyFileToolStripMenuItem.ToolTipText = "Данный раздел работает без оплаты";
			this.verifyFileToolStripMenuItem.Click += new System.EventHandler(this.verifyFileToolStripMenuItem_Click);
			// 
			// compressPdfToolStripMenuItem
			// 
			this.compressPdfToolStripMenuItem.Name = "compressPdfToolStripMenuItem";
			this.compressPdfToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.compressPdfToolStripMenuItem.Text = "Сжать PDF";
			this.compressPdfToolStripMenuItem.Click += new System.EventHandler(this.compressPdfToolStripMenuItem_Click);
			// 
			// unitePdfToolStripMenuItem
			// 
			this.unitePdfToolStripMenuItem.Name = "unitePdfToolStripMenuItem";
			this.unitePdfToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.unitePdfToolStripMenuItem.Text = "Объединить PDF";
			this.unitePdfToolStripMenuItem.Click += new System.EventHandler(this.unitePdfToolStripMenuItem_Click);
			// 
			// testToolStripMenuItem
			// 
			this.testToolStripMenuItem.Enabled = false;
			this.testToolStripMenuItem.Name = "testToolStripMenuItem";
			this.testToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.testToolStripMenuItem.Text = "test";
			this.testToolStripMenuItem.Visible = false;
			this.testToolStripMenuItem.Click += new System.EventHandler(this.test_Click);
			// 
			// firToolStripMenuItem
			// 
			this.firToolStripMenuItem.Enabled = false;
			this.firToolStripMenuItem.Name = "firToolStripMenuItem";
			this.firToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.firToolStripMenuItem.Text = "fir";
			this.firToolStripMenuItem.Visible = false;
			this.firToolStripMenuItem.Click += new System.EventHandler(this.firGKNToolStripMenuItem_Click);
			// 
			// InfoToolStripMenuItem
			// 
			this.InfoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.askiToolStripMenuItem,
            this.askiminiToolStripMenuItem,
            this.programmToolStripMenuItem});
			this.InfoToolStripMenuItem.Name = "InfoToolStripMenuItem";
			this.InfoToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
			this.InfoToolStripMenuItem.Text = "Информация";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.helpToolStripMenuItem.Text = "Помощь онлайн";
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// askiToolStripMenuItem
			// 
			this.askiToolStripMenuItem.Name = "askiToolStripMenuItem";
			this.askiToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.askiToolStripMenuItem.Text = "Наш сайт www.cadastre-tools.example";
			this.askiToolStripMenuItem.Click += new System.EventHandler(this.askiToolStripMenuItem_Click);
			// 
			// askiminiToolStripMenuItem
			// 
			this.askiminiToolStripMenuItem.Name = "askiminiToolStripMenuItem";
			this.askiminiToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.askiminiToolStripMenuItem.Text = "Страница АС-КИ-Мини";
			this.askiminiToolStripMenuItem.ToolTipText = "Если стоит галочка, значит вышло обновление";
			this.askiminiToolStripMenuItem.Click += new System.EventHandler(this.askiminiToolStripMenuItem_Click);
			// 
			// programmToolStripMenuItem
			// 
			this.programmToolStripMenuItem.Name = "programmToolStripMenuItem";
			this.programmToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.programmToolStripMenuItem.Text = "О программе...";
			this.programmToolStripMenuItem.Click += new System.EventHandler(this.programmToolStripMenuItem_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer3
			// 
			this.timer3.Interval = 3600000;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// 
			// dToolStripMenuItem
			// 
			this.dToolStripMenuItem.Name = "dToolStripMenuItem";
			this.dToolStripMenuItem.Size = new System.Drawing.Size(26, 20);
			this.dToolStripMenuItem.Text = "d";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 196);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AC-КИ-мини";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnExit;
        private Button btnSend;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Its items mirror enginers. With no certificate it holds a single placeholder item and is
        /// disabled.
        /// </summary>
        private ComboBox comboBoxCert;
        private Label label1;
        private Label label2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem InfoToolStripMenuItem;        
        private ToolStripMenuItem programmToolStripMenuItem;
        private ToolStripMenuItem askiToolStripMenuItem;
        private ToolStripMenuItem askiminiToolStripMenuItem;
        private Button btnCheck;
        /// <summary>
        /// Disabled until a certificate is activated; the constructor keeps it disabled when no
        /// certificate exists.
        /// </summary>
        private ToolStripMenuItem createToolStripMenuItem;
        private ToolStripMenuItem mpDopToolStripMenuItem;
        private ToolStripMenuItem mpToolStripMenuItem;
        private ToolStripMenuItem tpToolStripMenuItem;
        private ToolTip toolTip1;
        private ToolStripMenuItem gknToolStripMenuItem;
        private ToolStripMenuItem additionsToolStripMenuItem;
        private ToolStripMenuItem signToolStripMenuItem;
        private ToolStripMenuItem signFileToolStripMenuItem;
        private ToolStripMenuItem signPathToolStripMenuItem;
        private ToolStripMenuItem checkXmlToolStripMenuItem;
        private ToolStripMenuItem checkXmlMPToolStripMenuItem;
        private ToolStripMenuItem checkXmlTPToolStripMenuItem;
        private ToolStripMenuItem checkXmlActToolStripMenuItem;
        private ToolStripMenuItem inspectionActv01ToolStripMenuItem;
        private ToolStripMenuItem checkXmlZoneToolStripMenuItem;
        private ToolStripMenuItem v02ZoneToGKNToolStripMenuItem;
        private ToolStripMenuItem zoneToGKNv03ToolStripMenuItem;
        private ToolStripMenuItem boundToGKNv03ToolStripMenuItem;
        private ToolStripMenuItem verifyFileToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem zipActToolStripMenuItem;
        private ToolStripMenuItem mpChangeToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem kiToolStripMenuItem;
        private ToolStripMenuItem tempToolStripMenuItem;
        private ToolStripMenuItem docToolStripMenuItem;
        private ToolStripMenuItem docNameToolStripMenuItem;
        private ToolStripMenuItem issueOrganToolStripMenuItem;
        private ToolStripMenuItem clientsToolStripMenuItem;
        private ToolStripMenuItem parametersToolStripMenuItem;
        /// <summary>
        /// Status poll timer, whose interval StartTimer sets from CheckTime.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Version check timer with a 3600000 ms, one-hour, interval.
        /// </summary>
        private System.Windows.Forms.Timer timer3;
        private ToolStripMenuItem dToolStripMenuItem;
        private ToolStripMenuItem compressPdfToolStripMenuItem;
        private ToolStripMenuItem unitePdfToolStripMenuItem;
        /// <summary>
        /// Read-only. Its TextChanged handler keeps Send and Check in step with whether a request
        /// is shown.
        /// </summary>
        private TextBox textBoxReqType;
        private ToolStripMenuItem reqToolStripMenuItem;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem zayavkaToolStripMenuItem;
        private ToolStripMenuItem gkuToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private TableLayoutPanel tableLayoutPanel6;
        private Label label4;
        private TextBox textBoxName;
        private ToolStripMenuItem egrpToolStripMenuItem;
        private ToolStripMenuItem mapPlanv01ToolStripMenuItem;
        private ToolStripMenuItem tpChangeToolStripMenuItemToolStripMenuItem;
        private ToolStripMenuItem tpRemoveToolStripMenuItemToolStripMenuItem;
        private ToolStripMenuItem tpDopToolStripMenuItemToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem declarantsToolStripMenuItem1;
        private ToolStripMenuItem v03tpToolStripMenuItem;
        private ToolStripMenuItem v03tpLinearToolStripMenuItem;
        private ToolStripMenuItem mpFixToolStripMenuItem;
        private ToolStripMenuItem tpFixToolStripMenuItem;
        private ToolStripMenuItem srzuOnKPTToolStripMenuItem;
        private ToolStripMenuItem newSRZUonKPTToolStripMenuItem;
        private ToolStripMenuItem openSRZUonKPTToolStripMenuItem;
        private ToolStripMenuItem firToolStripMenuItem;
        private ToolStripMenuItem editXMLToolStripMenuItem;
        private ToolStripMenuItem editMPToolStripMenuItem;
        private ToolStripMenuItem editTPToolStripMenuItem;
        private ToolStripMenuItem mPv06ToolStripMenuItem;
        private ToolStripMenuItem getGKNsToolStripMenuItem;
        private ToolStripMenuItem kvirToolStripMenuItem;
        private ToolStripMenuItem zoneToGKNv05ToolStripMenuItem;
        private ToolStripMenuItem kAISToGKNv05ToolStripMenuItem;
        private ToolStripMenuItem naturalObjectsToGKNv03ToolStripMenuItem;
        private ToolStripMenuItem territoryToGKNv01ToolStripMenuItem;
		private ToolStripMenuItem actForestv01ToolStripMenuItem;
    }
}
