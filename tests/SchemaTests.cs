/*
 * Checks FormMain's schema-validation commands: a file is answered through Ui.File, the handler
 * runs, and the message it shows is compared. Xml writes a small document whose root name is
 * chosen; Zip packs one such file under a given entry name. The first test also checks that
 * ClassMSF.TempPath is empty after each command. The second calls each check handler by reflection
 * with a matching and a wrong root. It then builds an XMLValidation with a schema path that does
 * not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WebExternalKI.Tests
{
    public class SchemaTests
    {
        /// <summary>
        /// The message each check shows when the file validates.
        /// </summary>
        const string Ok = "Проверка пройдена успешно!!!";

        public static string Dir()
        {
            // Also used by SignTests; each call makes a new GUID-named folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        static string Xml(string dir, string name, string root)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "<" + root + " a=\"1\"><b>текст</b></" + root + ">");
            return path;
        }

        static string Zip(string dir, string name, string entry, string xml)
        {
            string path = Path.Combine(dir, name);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                zip.CreateEntryFromFile(xml, entry);
            return path;
        }

        [Fact]
        public void MPv06ChecksZipAndXmlFromTheMenuAndRemovesItsTempFolder()
        {
            Ui.Reset();
            string dir = Dir();
            string mp = Xml(dir, "mp.xml", "MP");
            string broken = Path.Combine(dir, "GKUZU_4.xml");
            File.WriteAllText(broken, "<MP>\n<a></MP>");
            string notZip = Path.Combine(dir, "GKUZU_5.zip");
            File.WriteAllText(notZip, "not a ZIP archive");
            // Cases in order: a zip with MP root passes; TP root fails naming TP; an entry not
            // named after the zip gives GKUZU_3.xml not found; broken XML; a file that is not a
            // zip gives GKUZU_5.xml not found.
            string[] files = { Zip(dir, "GKUZU_1.zip", "GKUZU_1.xml", mp), Zip(dir, "GKUZU_2.zip", "GKUZU_2.xml", Xml(dir, "tp.xml", "TP")), Zip(dir, "GKUZU_3.zip", "other.xml", mp), broken, notZip };
            using (Ui ui = new Ui())
            {
                List<string[]> left = new List<string[]>();
                using (FormMain main = new FormMain())
                {
                    // Drops messages shown while FormMain was built, so message i belongs to file
                    // i.
                    ui.Messages.Clear();
                    foreach (string file in files)
                    {
                        ui.File(file);
                        Ui.Click(main, "mPv06ToolStripMenuItem");
                        // Snapshot of the temp folder after each command; all five must be empty.
                        left.Add(Directory.GetFileSystemEntries(ClassMSF.TempPath));
                    }
                }
                Assert.Equal(5, ui.Messages.Count);
                Assert.Equal(Ok, ui.Messages[0]);
                Assert.Matches(@"^Строка 1, позиция 2: .*TP", ui.Messages[1]);
                Assert.Matches(@"^Файл .*GKUZU_3\.xml не найден$", ui.Messages[2]);
                Assert.StartsWith("Строка 2, позиция ", ui.Messages[3]);
                Assert.Matches(@"^Файл .*GKUZU_5\.xml не найден$", ui.Messages[4]);
                Assert.All(left, Assert.Empty);
                Assert.Empty(ui.Unexpected);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void EverySchemaCheckAcceptsOnlyItsRootAndAMissingSchemaIsAnError()
        {
            // Pairs of handler-name prefix and expected root: 16 pairs, so 32 messages.
            string[] checks = ("zayavka CR_ZC_REQ_Reqest v02STDTP STD_TP inspectionActv01 InspectionAct v02ZoneToGKN STD_ZONE " +
                "zoneToGKNv03 ZoneToGKN mapPlanv01 MapPlan boundToGKNv03 BoundToGKN zoneToGKNv05 ZoneToGKN kaisToGKNv05 KAISToGKN " +
                "naturalObjectsToGKNv03 NaturalObjectsToGKN territoryToGKNv01 TerritoryToGKN actForestv01 ActForest v05mp MP " +
                "mPv06 MP v03tp TP v03tpLinear TPLinear").Split(' ');
            string dir = Dir();
            using (Ui ui = new Ui())
            {
                using (FormMain main = new FormMain())
                {
                    ui.Messages.Clear();
                    for (int i = 0; i < checks.Length; i += 2)
                    {
                        // The handlers themselves, so that FormMain's own schema strings are used.
                        MethodInfo handler = typeof(FormMain).GetMethod(checks[i] + "ToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                        foreach (string root in new[] { checks[i + 1], "Other" })
                        {
                            // The name carries the root and the pair index, so every file is new;
                            // Other0.xml from the first pair is reused below.
                            ui.File(Xml(dir, root + i + ".xml", root));
                            handler.Invoke(main, new object[] { null, EventArgs.Empty });
                            string m = ui.Messages[ui.Messages.Count - 1];
                            Assert.True(root == "Other" ? m.StartsWith("Строка 1, позиция 2: ") && m.Contains("Other") : m == Ok, checks[i] + ": " + m);
                        }
                    }
                }
                Assert.Equal(32, ui.Messages.Count);
                Assert.Empty(ui.Unexpected);
            }
            // Other0.xml exists from the loop; only the schema file is absent.
            XMLValidation missing = new XMLValidation(Path.Combine(dir, "Other0.xml"), "Нет/Нет.xsd");
            Assert.True(missing.Error);
            Assert.Contains("Нет.xsd не найден", missing.Message);
            Directory.Delete(dir, true);
        }
    }
}
