using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WebExternalKI
{
    /// <summary>
    /// Shows, read-only, the XML of a plan's package: the file in the ZIP named like the archive.
    /// </summary>
    public class FormEditXML : Form
    {
        private System.ComponentModel.IContainer components = null;

        public FormEditXML(ReqType type, string zip)
        {
            InitializeComponent();
            this.Text = (type == ReqType.MP ? "Межевой план: " : "Технический план: ") + Path.GetFileName(zip);
            string folder = ClassMSF.TempPath + Guid.NewGuid().ToString();
            try
            {
                ClassMSF.ExtractZip(zip, folder);
                // Loaded as XML so that its declared encoding is honoured, and shown indented. The
                // declaration is shown as the file has it, not as rewritten for a string.
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(folder, Path.GetFileNameWithoutExtension(zip) + ".xml"));
                XmlDeclaration declaration = doc.FirstChild as XmlDeclaration;
                if (declaration != null) doc.RemoveChild(declaration);
                using (StringWriter sw = new StringWriter())
                {
                    using (XmlWriter w = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                        doc.Save(w);
                    textBoxXML.Text = (declaration == null ? string.Empty : declaration.OuterXml + Environment.NewLine) + sw.ToString();
                }
                textBoxXML.Select(0, 0);
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("FormEditXML", e, true);
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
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
            this.textBoxXML = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxXML
            // 
            this.textBoxXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxXML.Multiline = true;
            this.textBoxXML.ReadOnly = true;
            this.textBoxXML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxXML.WordWrap = false;
            // 
            // FormEditXML
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.textBoxXML);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox textBoxXML;
    }
}
