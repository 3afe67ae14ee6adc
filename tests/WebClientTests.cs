/*
 * Tests drive the web-client forms and ClassExternalSEI against a local HTTP service. Each test
 * instance points ClassMSF's working paths at a new temporary folder and builds signed packages,
 * some deliberately broken. It opens a form modally under Ui, which runs the test's step and then
 * closes the form, and checks the texts and list cells the form shows and the records kept for the
 * engineer. The last test runs its own HttpListener to check how FormMain's GetRequest and
 * PostRequest carry cookies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebClient;
using Xunit;

namespace WebExternalKI.Tests
{
    /// <summary>
    /// Sending and status checks behind access, against the web-service stand-in started by the
    /// README's test command (stubs/webservice/start.sh) on 127.0.0.1:8095.
    /// </summary>
    public class WebClientTests
    {
        /// <summary>
        /// The same certificate signs every package and builds each ClassEnginer, including those
        /// made only to read records back.
        /// </summary>
        readonly X509Certificate2 cert = CertTests.Demo;

        public WebClientTests()
        {
            // xUnit makes a new instance for each test, so each test gets its own GUID folder.
            // Every path ends with a separator because file names are appended directly, as in
            // RequestPath + "response_" + number + ".zip".
            string dir = Path.Combine(Path.GetTempPath(), "webclient-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            ClassMSF.TempPath = dir + "temp" + Path.DirectorySeparatorChar;
            ClassMSF.RequestPath = dir + "request" + Path.DirectorySeparatorChar;
            ClassMSF.KPTPath = dir + "KPT" + Path.DirectorySeparatorChar;
            ClassMSF.SettingPath = dir;
            ClassMSF.LogFile = dir + "log.txt";
            foreach (string path in new[] { ClassMSF.TempPath, ClassMSF.RequestPath, ClassMSF.KPTPath }) Directory.CreateDirectory(path);
            ClassMSF.RosreestrUrl = "http://127.0.0.1:8095/";
        }

        /// <summary>
        /// A КВ/КПТ package as the request forms build it; "nosig" takes the signature out,
        /// "badsig" changes the XML after signing.
        /// </summary>
        ClassRequestTemp Package(GknType gkn, string number, string fault = "")
        {
            // The built request's FileName is a zip, reopened for update so a fault can be put in
            // after Build has signed it.
            ClassRequestTemp request = ClassRequestTemp.Build(new ClassEnginer(cert), ReqType.GKN, gkn, number, number, null, null, null);
            using (ZipArchive zip = ZipFile.Open(request.FileName, ZipArchiveMode.Update))
            {
                ZipArchiveEntry xml = zip.Entries.First(e => e.Name.EndsWith(".xml"));
                // The signature is the entry named after the XML plus ".sig", so deleting it
                // leaves the XML unsigned.
                if (fault == "nosig") zip.GetEntry(xml.FullName + ".sig").Delete();
                if (fault == "badsig")
                    using (Stream stream = xml.Open())
                    {
                        // Appending one space byte (32) at the end of the XML changes the content
                        // after signing, so the signature no longer matches it.
                        stream.Seek(0, SeekOrigin.End);
                        stream.WriteByte(32);
                    }
            }
            return request;
        }

        static void Show<T>(T form, Action<T> step) where T : Form
        {
            // Ui must exist before ShowDialog, so that its timer ticks inside the modal loop. The
            // queued step runs on the form itself, and closing the form ends ShowDialog. An empty
            // Unexpected list means no window was left unanswered for 20 seconds.
            using (Ui ui = new Ui())
            {
                ui.Then<T>(f =>
                {
                    step(f);
                    f.Close();
                });
                form.ShowDialog();
                Assert.Empty(ui.Unexpected);
            }
        }

        static string Text(Form form, string name)
        {
            return ((TextBox)Ui.Field(form, name)).Text;
        }

        static string[] Column(Form form, int column)
        {
            // Gives the cell text at the given column index for every row of listView1, in row
            // order.
            return ((ListView)Ui.Field(form, "listView1")).Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void KvRequestGetsANumberAndTheEventsWindowFollowsItToItsResponse()
        {
            string result = null;
            using (FrmWebClientRequest form = new FrmWebClientRequest(new ClassEnginer(cert), Package(GknType.KV, "50:01:0000000:1")))
            {
                Show(form, f =>
                {
                    Ui.Click(f, "btnSend");
                    result = Text(f, "textBoxResult");
                });
                // After a send the service accepts, the form keeps its Enginer; after a refused
                // signature the tests below expect it to be null.
                Assert.NotNull(form.Enginer);
            }
            Assert.Matches("^Заявка принята, номер 80-\\d{8}$", result);
            // "80-" plus eight digits is 11 characters, so a result ending "номер 80-12345678"
            // yields "80-12345678".
            string number = result.Substring(result.Length - 11);

            List<string[]> rows = new List<string[]>();
            string[] files = null;
            using (FrmWebClientEvents form = new FrmWebClientEvents(new ClassEnginer(cert)))
            {
                Show(form, f =>
                {
                    // The list is read three times: as first shown, after one refresh, and after a
                    // TestEvents call followed by a refresh. Each read holds the single request's
                    // status.
                    for (int i = 0; i < 3; i++)
                    {
                        // The last change is saved by a check of its own, as the status polling
                        // makes it; the button's check then changes nothing and still shows it.
                        if (i == 2) Assert.True(ClassExternalSEI.TestEvents(new ClassEnginer(cert)));
                        if (i > 0) Ui.Click(f, "btnRefresh");
                        rows.Add(Column(f, 4));
                    }
                    files = Column(f, 5);
                    Assert.Equal(new[] { number }, Column(f, 0));
                });
            }
            // Each read shows the next status in turn, ending with the finished one.
            Assert.Equal(new[] { "Отправлена", "В обработке", "Выполнено" }, rows.Select(r => r.Single()));
            // A KV response is saved into RequestPath, while the KPT test expects KPTPath.
            Assert.Equal(ClassMSF.RequestPath + "response_" + number + ".zip", files.Single());
            using (ZipArchive zip = ZipFile.OpenRead(files[0]))
            using (StreamReader reader = new StreamReader(zip.Entries.Single().Open()))
                Assert.Contains("<CadastralNumber>50:01:0000000:1</CadastralNumber>", reader.ReadToEnd());
        }

        [Fact]
        public void TestEventsReportsEachChangeOnceAndSavesKptIntoKptPath()
        {
            ClassEnginer enginer = new ClassEnginer(cert);
            string number;
            // Send returns the HTTP status and gives the assigned request number through the out
            // parameter.
            Assert.Equal(HttpStatusCode.OK, ClassExternalSEI.Send(enginer, Package(GknType.KPT, "50:01:0000001"), out number));
            // As timer1_Tick calls it: another engineer's requests are not asked.
            Assert.False(ClassExternalSEI.TestEvents(new ClassEnginer()));
            // TestEvents is true only when a status changed. Two changes follow the send, so the
            // third call finds nothing new and returns false.
            Assert.True(ClassExternalSEI.TestEvents(enginer));
            Assert.Equal("В обработке", ClassExternalSEI.Records(enginer).Single().Status);
            Assert.True(ClassExternalSEI.TestEvents(enginer));
            Assert.False(ClassExternalSEI.TestEvents(enginer));
            ClassSentRequest record = ClassExternalSEI.Records(enginer).Single();
            Assert.Equal("Выполнено", record.Status);
            // The KPT response file lands in KPTPath, named after the request number.
            Assert.Equal(ClassMSF.KPTPath + "response_" + number + ".zip", record.ResponseFile);
            Assert.True(File.Exists(record.ResponseFile));
        }

        [Fact]
        public void BulkSendShowsEachNumberAndStopsAtARefusedSignature()
        {
            // Three distinct cadastral numbers give three packages, which should come back with
            // three distinct request numbers.
            List<ClassRequestTemp> reqs = new[] { "1", "2", "3" }.Select(n => Package(GknType.KV, "50:01:0000000:" + n)).ToList();
            string[] results = null;
            using (FormWebClientRequests form = new FormWebClientRequests(new ClassEnginer(cert), reqs))
            {
                Show(form, f =>
                {
                    Ui.Click(f, "btnSend");
                    results = Column(f, 2);
                });
                Assert.NotNull(form.Enginer);
            }
            Assert.All(results, r => Assert.Matches("^Заявка принята, номер 80-\\d{8}$", r));
            Assert.Equal(3, results.Distinct().Count());

            // The first package has a broken signature and the second is valid, to show that
            // sending stops at the refusal.
            reqs = new List<ClassRequestTemp> { Package(GknType.KV, "50:01:0000000:4", "badsig"), Package(GknType.KV, "50:01:0000000:5") };
            using (FormWebClientRequests form = new FormWebClientRequests(new ClassEnginer(cert), reqs))
            {
                Show(form, f =>
                {
                    Ui.Click(f, "btnSend");
                    results = Column(f, 2);
                });
                Assert.Null(form.Enginer);
            }
            // The second row stays empty because it was never sent, and the records still count
            // only the three from the first batch.
            Assert.StartsWith("Доступ ограничен: ", results[0]);
            Assert.Equal("", results[1]);
            Assert.Equal(3, ClassExternalSEI.Records(new ClassEnginer(cert)).Count);
        }

        [Theory]
        [InlineData("nosig", "Ошибка: В пакете нет файла подписи req_", false)]
        [InlineData("badsig", "Доступ ограничен: Подпись файла req_", true)]
        public void FaultyPackageIsRefusedWithTheServicesReason(string fault, string shown, bool withdrawn)
        {
            // A missing signature is shown as an error and leaves Enginer set; a broken one is
            // shown as restricted access and clears it.
            string result = null;
            using (FrmWebClientRequest form = new FrmWebClientRequest(new ClassEnginer(cert), Package(GknType.KV, "50:01:0000000:1", fault)))
            {
                Show(form, f =>
                {
                    Ui.Click(f, "btnSend");
                    result = Text(f, "textBoxResult");
                });
                Assert.Equal(withdrawn, form.Enginer == null);
            }
            Assert.StartsWith(shown, result);
            // Neither refused package leaves a record for the engineer.
            Assert.Empty(ClassExternalSEI.Records(new ClassEnginer(cert)));
        }

        [Fact]
        public void GetRequestKeepsTheCookiesAndPostRequestReturnsTheBody()
        {
            // Binding port 0 makes the system pick a free port; the listener is stopped so
            // HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Uri uri = new Uri("http://127.0.0.1:" + port + "/");
            using (HttpListener listener = new HttpListener())
            {
                // GetRequest sends Host: rosreestr.ru, which a 127.0.0.1 prefix refuses with 400.
                listener.Prefixes.Add("http://*:" + port + "/");
                listener.Start();
                Task server = Task.Run(() =>
                {
                    // The server answers exactly two requests, a GET and then a POST. It echoes
                    // the body, a semicolon and the Cookie header, and it sets the session cookie
                    // only on the GET.
                    for (int i = 0; i < 2; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        if (context.Request.HttpMethod == "GET") context.Response.AppendHeader("Set-Cookie", "session=abc; path=/");
                        byte[] answer = Encoding.UTF8.GetBytes(body + ";" + context.Request.Headers["Cookie"]);
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                });
                // The open Ui answers any modal window shown during the calls, so that none of
                // them blocks the test.
                using (Ui ui = new Ui())
                using (FormMain main = new FormMain())
                {
                    CookieContainer cc = null;
                    // The null container passed by ref comes back filled with the cookie the GET
                    // response set, while GetRequest itself returns null here.
                    Assert.Null(main.GetRequest(uri, ref cc));
                    Assert.Equal("abc", cc.GetCookies(uri)["session"].Value);
                    // The echoed body followed by ";session=abc" shows that the POST sent the
                    // cookie kept from the GET.
                    Assert.Equal("данные;session=abc", main.PostRequest(uri, ref cc, Encoding.UTF8.GetBytes("данные")));
                }
                // Both requests must have been served within five seconds.
                Assert.True(server.Wait(5000));
            }
        }
    }
}
