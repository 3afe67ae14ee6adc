using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapGIS.Data.MP;
using WebExternalKI;

namespace MapGIS.Engine
{
    /// <summary>
    /// The map of ClassMSF.SRZUonKPT: its parcels drawn as polygons scaled to the window, and
    /// the scheme saved as a .srzu file.
    /// </summary>
    public class FormMap : Form
    {
        private System.ComponentModel.IContainer components = null;

        public FormMap()
        {
            InitializeComponent();
            this.Text = "Схема расположения ЗУ на КПТ: " + ClassMSF.SRZUonKPT.Name;
        }

        private void FormMap_Paint(object sender, PaintEventArgs e)
        {
            List<ClassPoint> all = ClassMSF.SRZUonKPT.Parcels.SelectMany(p => p.Points).ToList();
            if (all.Count == 0) return;
            const int margin = 20;
            double minX = all.Min(p => p.X), minY = all.Min(p => p.Y);
            double height = all.Max(p => p.X) - minX, width = all.Max(p => p.Y) - minY;
            Rectangle area = Rectangle.FromLTRB(margin, menuStrip1.Bottom + margin, ClientSize.Width - margin, ClientSize.Height - margin);
            double scale = Math.Min(area.Width / Math.Max(width, 1e-9), area.Height / Math.Max(height, 1e-9));
            // Y (easting) runs right and X (northing) up, the drawing centred in the area.
            float left = (float)(area.Left + (area.Width - width * scale) / 2);
            float bottom = (float)(area.Bottom - (area.Height - height * scale) / 2);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            foreach (ClassParcel parcel in ClassMSF.SRZUonKPT.Parcels)
            {
                if (parcel.Points.Count < 2) continue;
                PointF[] points = parcel.Points.Select(p => new PointF(left + (float)((p.Y - minY) * scale), bottom - (float)((p.X - minX) * scale))).ToArray();
                e.Graphics.DrawPolygon(Pens.Black, points);
                e.Graphics.DrawString(parcel.CadastralNumber, this.Font, Brushes.Blue, points.Average(p => p.X), points.Average(p => p.Y), center);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Схема расположения ЗУ на КПТ (*.srzu)|*.srzu";
                sfd.DefaultExt = "srzu";
                sfd.FileName = ClassMSF.SRZUonKPT.Name;
                if (sfd.ShowDialog() != DialogResult.OK) return;
                byte[] doc = ClassMSF.SerializeObj2XML(ClassMSF.SRZUonKPT, true);
                if (doc == null) return;
                try
                {
                    File.WriteAllBytes(sfd.FileName, doc);
                }
                catch (Exception e1)
                {
                    ClassMSF.WriteError("FormMap.Save", e1, true);
                }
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem});
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Text = "Сохранить";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // FormMap
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.ResizeRedraw = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormMap_Paint);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem saveToolStripMenuItem;
    }
}
