/*
 * Drives each request form (KV, FIR, bulk GKN, application with documents, ready package) through
 * dialog steps queued on a Ui helper, then checks the messages shown and the request the form
 * returns. Package unpacks a request's zip into a fresh temp folder. It checks that each file
 * carries a detached CMS signature by the engineer's certificate and returns the XML root. It also
 * records the XML path in xmls so that AfterMerge can run the schema and signature checks over all
 * of them at the end of a test. Every folder made through Dir or Data is deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.Pkcs;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace WebExternalKI.Tests
{
    /// <summary>
    /// Requests behind the access check: the forms are created as FormMain creates them.
    /// </summary>
    public class RequestTests : IDisposable
    {
        /// <summary>
        /// Each temp folder made by Dir during one test; Dispose deletes them recursively.
        /// </summary>
        readonly List<string> dirs = new List<string>();
        /// <summary>
        /// XML paths read by Package in the current test and checked again by AfterMerge; xUnit
        /// makes a new instance for each test, so the list starts empty.
        /// </summary>
        readonly List<string> xmls = new List<string>();
        readonly ClassEnginer enginer;

        public RequestTests()
        {
            Ui.Reset();
            // A FormMain is built and disposed under a Ui scope first, so whatever it sets up at
            // construction is in place before any request form is created.
            using (new Ui()) new FormMain().Dispose();
            // The engineer from the demo certificate signs every package; Package compares signer
            // thumbprints against its X509Cert.
            enginer = new ClassEnginer(CertTests.Demo);
        }

        [Fact]
        public void KvRequestRefusesAWrongNumberThenBuildsASignedPackage()
        {
            using (Ui ui = new Ui())
            using (FormRequestKV form = new FormRequestKV(enginer))
            {
                // First step: the second GKN kind and a number with only three parts; OK must show
                // the format message and keep the dialog open, so the second step runs on the same
                // form.
                ui.Then<FormRequestKV>(f =>
                {
                    ((ComboBox)Ui.Field(f, "comboBoxGkn")).SelectedIndex = 1;
                    Set(f, "textBoxNumber", "77:01:0001001");
                    Ui.Click(f, "btnOK");
                })
                .Then<FormRequestKV>(f =>
                {
                    // Surrounding spaces are accepted and trimmed: the request's Name comes back
                    // as 77:01:0001001:1234.
                    Set(f, "textBoxNumber", " 77:01:0001001:1234 ");
                    Ui.Click(f, "btnOK");
                });
                // ShowDialog returns OK only after the second step, and exactly one refusal was
                // shown before it.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { "Кадастровый номер объекта \"77:01:0001001\" не соответствует формату NN:NN:NNNNNN(N):N" }, ui.Messages);
                ClassRequestTemp r = form.Request;
                // What the main window shows before its send step.
                Assert.Equal(new[] { "Запрос сведений ГКН", "77:01:0001001:1234" }, new[] { r.TypeName(), r.Name });
                XElement xml = Package(r);
                // Index 1 of this form's combo gives GknType KP in the package.
                Assert.Equal(new[] { "GKN", "KP", "77:01:0001001:1234" }, new[] { "Type", "GknType", "CadastralNumber" }.Select(n => xml.Element(n).Value));
                Assert.Equal(new[] { enginer.Surname, enginer.NUM }, new[] { "Surname", "NUM" }.Select(n => (string)xml.Element("Enginer").Attribute(n)));
                string file = r.FileName;
                // Clear empties the request and deletes its package file, which the next assertion
                // checks.
                r.Clear();
                Assert.True(r.Empty && r.TypeName() == "" && r.Name == "" && !File.Exists(file));
            }
            AfterMerge();
        }

        [Fact]
        public void FirRequestIsAKvRequestOfItsOwnKind()
        {
            using (Ui ui = new Ui())
            using (FormRequestIR form = new FormRequestIR(enginer))
            {
                // The IR form has no kind combo: the request comes out as FIR with GknType KV.
                ui.Then<FormRequestIR>(f =>
                {
                    Set(f, "textBoxNumber", "77:01:0001001:5");
                    Ui.Click(f, "btnOK");
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new object[] { ReqType.FIR, GknType.KV, "Запрос КВ из ФИР" }, new object[] { form.Request.Type, form.Request.Gkn, form.Request.TypeName() });
                Assert.Equal("FIR", Package(form.Request).Element("Type").Value);
            }
            AfterMerge();
        }

        [Fact]
        public void BulkRequestNamesTheWrongLineThenBuildsOneRequestPerLine()
        {
            using (Ui ui = new Ui())
            using (FormRequestGKNs form = new FormRequestGKNs(enginer))
            {
                ui.Then<FormRequestGKNs>(f =>
                {
                    ((ComboBox)Ui.Field(f, "comboBoxGkn")).SelectedIndex = 1;
                    Set(f, "textBoxNumbers", "77:01:0001001\r\n\r\n77:01:0001001:5");
                    Ui.Click(f, "btnOK");
                })
                .Then<FormRequestGKNs>(f =>
                {
                    // The second try has a blank line, a line padded with spaces and a trailing
                    // newline: two requests come out, one per non-empty line, with the spaces
                    // trimmed.
                    Set(f, "textBoxNumbers", "77:01:0001001\r\n\r\n 77:02:0002002 \r\n");
                    Ui.Click(f, "btnOK");
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { "Строка 3: Кадастровый номер квартала \"77:01:0001001:5\" не соответствует формату NN:NN:NNNNNN(N)" }, ui.Messages);
                Assert.Equal(new[] { "77:01:0001001", "77:02:0002002" }, form.reqs.Select(r => r.Name));
                Assert.All(form.reqs, r => Assert.Equal("KPT", Package(r).Element("GknType").Value));
            }
            AfterMerge();
        }

        [Fact]
        public void ApplicationNamesMissingFieldsThenPacksDeclarantPackageAndDocuments()
        {
            // Data writes each file with its own name as content; the packer only needs existing
            // files with these names.
            string package = Data("GKULOKS_1.zip"), doc = Data("plan.pdf");
            using (Ui ui = new Ui())
            using (FormDopDocs form = new FormDopDocs(enginer, ReqType.UploadDocs_TP))
            {
                // Steps in order: OK with nothing chosen (no declarant), pick a declarant through
                // FormCertificates, OK again (no package), choose the package file, Add with no
                // document name (refused), fill name and issuer and Add with the file, then pick a
                // client and OK.
                ui.Then<FormDopDocs>(f => Ui.Click(f, "btnOK"))
                .Then<FormDopDocs>(f => Ui.Click(f, "btnDeclarant"))
                .Then(Picks(new ClassDeclarant { Type = DeclarantType.Organization, Name = "ООО Ромашка", Num = "1027700", Address = "Москва" }))
                .Then<FormDopDocs>(f => Ui.Click(f, "btnOK"))
                .Then<FormDopDocs>(f => Ui.Click(f, "btnPackage")).File(package)
                .Then<FormDopDocs>(f => Ui.Click(f, "btnAdd"))
                .Then<FormDopDocs>(f =>
                {
                    Set(f, "comboBoxDocName", "Доверенность");
                    Set(f, "comboBoxIssuer", "Нотариус");
                    Ui.Click(f, "btnAdd");
                }).File(doc)
                .Then<FormDopDocs>(f =>
                {
                    Set(f, "comboBoxClient", "Петров");
                    Ui.Click(f, "btnOK");
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { "Не выбран заявитель", "Не выбран пакет GKUOKS_*.zip или GKULOKS_*.zip", "Укажите наименование документа" }, ui.Messages);
                // The request is named after the client chosen in the last step.
                Assert.Equal(new[] { "Заявление о постановке на ГКУ ОКС", "Петров" }, new[] { form.Request.TypeName(), form.Request.Name });
                // The package must hold the XML plus both attached files, each with its own .sig.
                XElement xml = Package(form.Request, "GKULOKS_1.zip", "plan.pdf");
                // Each element's attribute values are joined in document order, e.g. the
                // declarant's type, name, number and address.
                Assert.Equal(new[] { "Organization ООО Ромашка 1027700 Москва", "GKULOKS_1.zip", "plan.pdf Доверенность Нотариус" },
                    new[] { "Declarant", "Package", "Document" }.Select(n => string.Join(" ", xml.Element(n).Attributes().Select(a => a.Value))));
            }
            AfterMerge();
        }

        [Theory]
        [InlineData(ReqType.UploadDocs_MP, "GKUOKS_1.zip", "Не выбран пакет GKUZU_*.zip")]
        [InlineData(ReqType.OffStateCadaster_TP, "GKUOKS_1.zip", "Не выбран пакет act_*.zip")]
        [InlineData(ReqType.AddDocs_TP, " ", "Не указан номер ранее поданного заявления")]
        [InlineData(ReqType.AddDocs_MP, "123/2024", "Не добавлены документы")]
        public void ApplicationRefusesAWrongPackageOrAMissingNumber(ReqType type, string package, string message)
        {
            // Zip names become real files; any other value is typed as is, as the number of an
            // earlier application.
            string text = package.EndsWith(".zip") ? Data(package) : package;
            using (Ui ui = new Ui())
            using (FormDopDocs form = new FormDopDocs(enginer, type))
            {
                // The declarant is always picked so the only refusal is about the package or
                // number; the last step cancels, so Request must stay null.
                ui.Then<FormDopDocs>(f => Ui.Click(f, "btnDeclarant"))
                .Then(Picks(new ClassDeclarant { Name = "Сидоров" }))
                .Then<FormDopDocs>(f =>
                {
                    Set(f, "textBoxPackage", text);
                    Ui.Click(f, "btnOK");
                })
                .Then<FormDopDocs>(f => f.DialogResult = DialogResult.Cancel);
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                Assert.Null(form.Request);
                Assert.Equal(new[] { message }, ui.Messages);
            }
        }

        [Fact]
        public void ReadyPackageNeedsAFileAndAKindAndIsSentAsACopy()
        {
            // The kind text comes from the static TypeName, the same text the combo lists.
            string file = Data("req_1234.zip"), kind = ClassRequestTemp.TypeName(ReqType.OffStateCadaster_TP);
            using (Ui ui = new Ui())
            using (FormSelectReq form = new FormSelectReq(enginer))
            {
                // OK with no file, then a file, then OK with no kind, then the kind: two refusals
                // before the dialog closes.
                ui.Then<FormSelectReq>(f => Ui.Click(f, "btnOK"))
                .Then<FormSelectReq>(f => Ui.Click(f, "btnFile")).File(file)
                .Then<FormSelectReq>(f => Ui.Click(f, "btnOK"))
                .Then<FormSelectReq>(f =>
                {
                    ((ComboBox)Ui.Field(f, "comboBoxType")).SelectedItem = kind;
                    Ui.Click(f, "btnOK");
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(new[] { "Не выбран пакет заявки req_*.zip", "Не выбран вид заявки" }, ui.Messages);
                ClassRequestTemp r = form.Request;
                Assert.Equal(new[] { kind, "req_1234.zip" }, new[] { r.TypeName(), r.Name });
                // The request's file is a copy with the same bytes; Clear removes the copy but
                // leaves the chosen file.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(r.FileName));
                r.Clear();
                Assert.True(File.Exists(file));
            }
        }

        [Theory]
        [InlineData(49999L * 1024 + 1023, false)]
        [InlineData(50000L * 1024, true)]
        public void SendRefusesAPackageOf50000KBOrMore(long bytes, bool refused)
        {
            string file = Data("req_big.zip");
            // SetLength gives the file an exact size: 49999·1024+1023 = 51,199,999 bytes must give
            // a Size of at most 49999, and 51,200,000 bytes a Size above it.
            using (FileStream stream = File.OpenWrite(file)) stream.SetLength(bytes);
            // btnSend_Click refuses when Size > 49999.
            Assert.Equal(refused, new ClassRequestTemp { FileName = file }.Size > 49999);
        }

        [Theory]
        [InlineData("77:01:0001001:12", GknType.KV, true)]
        [InlineData("77:01:00010:1", GknType.KV, false)]
        [InlineData("77:01:12345678:1", GknType.KV, false)]
        [InlineData("", GknType.KV, false)]
        [InlineData("77:01:1234567", GknType.KPT, true)]
        public void CadastralNumberRules(string number, GknType gkn, bool fits)
        {
            // CheckNumber returns "" for a fitting number and a message otherwise; a KV number
            // needs four parts with a 6 or 7 digit quarter, so 5 and 8 digits fail, and KPT takes
            // a 7 digit quarter.
            Assert.Equal(fits, ClassRequestTemp.CheckNumber(number, gkn) == "");
        }

        // Checks the package's files and signatures; returns its XML.
        XElement Package(ClassRequestTemp r, params string[] attached)
        {
            string dir = Dir();
            ClassMSF.ExtractZip(r.FileName, dir);
            // The XML inside is named after the zip, e.g. req_1.zip holds req_1.xml.
            string xml = Path.Combine(dir, Path.GetFileNameWithoutExtension(r.FileName) + ".xml");
            string[] files = new[] { Path.GetFileName(xml) }.Concat(attached).ToArray();
            // The folder must hold exactly each file and its .sig, nothing more or less.
            Assert.Equal(files.SelectMany(f => new[] { f, f + ".sig" }).OrderBy(f => f), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
            foreach (string f in files)
            {
                // Detached mode: the content is the data file, and Decode reads only the signature
                // from the .sig file.
                SignedCms cms = new SignedCms(new ContentInfo(File.ReadAllBytes(Path.Combine(dir, f))), true);
                cms.Decode(File.ReadAllBytes(Path.Combine(dir, f + ".sig")));
                // true checks the signature alone, not the certificate chain.
                cms.CheckSignature(true);
                // The first signer must be the engineer's certificate.
                Assert.Equal(enginer.X509Cert.Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
            }
            xmls.Add(xml);
            XElement root = XElement.Load(xml);
            Assert.Equal("CR_ZC_REQ_Reqest", root.Name.ToString());
            return root;
        }

        // The program's V17 and signature checks: they pass once the schema and signing are merged.
        void AfterMerge()
        {
            foreach (string xml in xmls)
            {
                // Error stays false only when the XML validates against the V17 request schema.
                Assert.False(new XMLValidation(xml, "V17_CR_ZC_REQ_Reqest/CR_ZC_REQ_Reqest.xsd").Error);
                bool ok = false;
                // VerifyFileSignature reports its result through the ref flag.
                Sign.VerifyFileSignature(xml, ClassMSF.CertPath, ref ok);
                Assert.True(ok);
            }
        }

        // FormCertificates' answer: this declarant is picked.
        static Action<FormCertificates> Picks(ClassDeclarant declarant) => f => { f.Declarant = declarant; f.DialogResult = DialogResult.OK; };

        // Picks the file in the file dialog as a user does: Ui.File's answer comes back as Cancel
        // from Mono's OpenFileDialog.
        static void Set(Form form, string name, string text) => ((Control)Ui.Field(form, name)).Text = text;

        string Dir()
        {
            // A new GUID per call keeps folders from different tests and calls apart.
            string dir = Path.Combine(Path.GetTempPath(), "request-test-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            dirs.Add(dir);
            return dir;
        }

        string Data(string name)
        {
            string file = Path.Combine(Dir(), name);
            File.WriteAllText(file, name);
            return file;
        }

        public void Dispose() => dirs.ForEach(d => Directory.Delete(d, true));
    }
}
