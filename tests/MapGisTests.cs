using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MapGIS;
using MapGIS.Data;
using MapGIS.Data.MP;
using MapGIS.Engine;
using Xunit;

namespace WebExternalKI.Tests
{
    public class MapGisTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";

        public MapGisTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static string Parcels(ClassSRZUonKPT s)
        {
            return string.Join("; ", s.Parcels.Select(p => p.CadastralNumber + ":" + string.Join(",", p.Points.Select(q => FormattableString.Invariant($"{q.X} {q.Y}")))));
        }

        [Fact]
        public void MapSavesTheSchemeThatOpenReadsBack()
        {
            ClassSRZUonKPT scheme = new ClassSRZUonKPT { Name = "Схема", KPTFile = "kpt.xml" };
            for (int i = 1; i <= 2; i++)
            {
                scheme.Parcels.Add(new ClassParcel { CadastralNumber = "66:41:0101001:" + i });
                scheme.Parcels[i - 1].Points.AddRange(new[] { new ClassPoint { X = 0, Y = 30 * i }, new ClassPoint { X = -5, Y = 40.5 }, new ClassPoint { X = 8, Y = 35 } });
            }
            ClassMSF.SRZUonKPT = scheme;
            // Mono's file dialog turns a close without its buttons (as Ui.File closes it) into
            // Cancel, so the name is typed and Save clicked as a user does.
            using (Ui ui = new Ui().File(dir + "a.srzu"))
            using (FormMap map = new FormMap())
            {
                map.Show();
                Application.DoEvents();
                Ui.Click(map, "saveToolStripMenuItem");
                Assert.Empty(ui.Messages);
                Assert.Empty(ui.Unexpected);
            }
            // As FormMain's openSRZUonKPT reads it.
            ClassSRZUonKPT read = (ClassSRZUonKPT)ClassMSF.DeserializeXML2Obj(ClassMSF.FileToBlob(dir + "a.srzu"), typeof(ClassSRZUonKPT), false);
            Assert.Equal("Схема kpt.xml", read.Name + " " + read.KPTFile);
            Assert.Equal(Parcels(scheme), Parcels(read));
        }

        [Fact]
        public void SettingReadsTheParcelsOfTheChosenKpt()
        {
            File.WriteAllText(dir + "kpt.xml", "<KPT xmlns='urn:kpt'><Block CadastralNumber='1'><Bound><Ordinate X='9' Y='9'/></Bound>" +
                "<Parcel CadastralNumber='1:1'><Contour><Unit><Ordinate X='1.5' Y='2'/></Unit><Ordinate X='3' Y='4'/></Contour></Parcel>" +
                "<Parcel CadastralNumber='1:2'><Ordinate X='5' Y='6'/></Parcel><Parcel CadastralNumber='1:3'/></Block></KPT>");
            File.WriteAllText(dir + "empty.xml", "<KPT><Parcel CadastralNumber='1:1'/></KPT>");
            File.WriteAllText(dir + "bad.xml", "<KPT><Parcel CadastralNumber='1:1'><Ordinate X='1,5' Y='2'/></Parcel></KPT>");
            ClassMSF.KPTPath = dir;
            ClassMSF.SRZUonKPT = null;
            using (Ui ui = new Ui())
            using (FormSRZUSetting form = new FormSRZUSetting())
            {
                form.Show();
                ComboBox combo = (ComboBox)Ui.Field(form, "comboBoxKPT");
                ((TextBox)Ui.Field(form, "textBoxName")).Text = "Схема 1";
                foreach (string file in new[] { "empty.xml", "bad.xml", "kpt.xml" })
                {
                    combo.SelectedItem = file;
                    Ui.Click(form, "btnOK");
                }
                Assert.Equal(2, ui.Messages.Count);
                Assert.Equal("В файле КПТ нет участков с координатами", ui.Messages[0]);
                Assert.StartsWith("FormSRZUSetting: ", ui.Messages[1]);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("Схема 1 kpt.xml", ClassMSF.SRZUonKPT.Name + " " + ClassMSF.SRZUonKPT.KPTFile);
            Assert.Equal("1:9 9; 1:1:1.5 2,3 4; 1:2:5 6", Parcels(ClassMSF.SRZUonKPT));
        }

        [Fact]
        public void EditXmlShowsTheXmlNamedLikeTheArchive()
        {
            Directory.CreateDirectory(dir + "temp");
            ClassMSF.TempPath = dir + "temp/";
            using (ZipArchive zip = ZipFile.Open(dir + "GKUZU_x.zip", ZipArchiveMode.Create))
            {
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("GKUZU_x.xml").Open()))
                    w.Write("<MP><Описание>Участок</Описание></MP>");
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("other.xml").Open()))
                    w.Write("<Other/>");
            }
            using (Ui ui = new Ui())
            using (FormEditXML form = new FormEditXML(ReqType.MP, dir + "GKUZU_x.zip"))
            {
                TextBox box = (TextBox)Ui.Field(form, "textBoxXML");
                Assert.Contains("<Описание>Участок</Описание>", box.Text);
                Assert.True(box.ReadOnly);
                Assert.Empty(ui.Messages);
            }
            Assert.Empty(Directory.GetFileSystemEntries(dir + "temp"));
        }
    }
}
