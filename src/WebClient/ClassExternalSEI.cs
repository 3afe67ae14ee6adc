using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using WebExternalKI;

namespace WebClient
{
    /// <summary>
    /// The client of the state cadastre's web service at ClassMSF.RosreestrUrl: sends packages,
    /// asks statuses, downloads responses and keeps the records of sent requests.
    /// </summary>
    public static class ClassExternalSEI
    {
        public const string Sent = "Отправлена";
        public const string Done = "Выполнено";

        static string RecordsFile
        {
            get { return ClassMSF.RequestPath + "requests.xml"; }
        }

        /// <summary>
        /// The kind as the forms show it: TypeName(), with КВ, КП or КПТ for information requests.
        /// </summary>
        public static string KindName(ClassRequestTemp request)
        {
            string[] gkn = { "", "КВ", "КП", "КПТ" };
            return request.TypeName() + (request.Gkn == GknType.Empty ? "" : " (" + gkn[(int)request.Gkn] + ")");
        }

        /// <summary>
        /// Sends the package. On 200 answer is the new number and the record is kept; otherwise it
        /// is the service's reason (403: the signature was refused), or the error of a failed
        /// connection with the code 0.
        /// </summary>
        public static HttpStatusCode Send(ClassEnginer enginer, ClassRequestTemp request, out string answer)
        {
            byte[] data;
            HttpStatusCode code = Call("requests", request.FileName, out data);
            answer = Encoding.UTF8.GetString(data).Trim();
            if (code == HttpStatusCode.OK)
            {
                List<ClassSentRequest> records = Load();
                records.Add(new ClassSentRequest { Number = answer, TypeName = KindName(request), Gkn = request.Gkn, Name = request.Name, NUM = enginer.NUM, Status = Sent });
                Save(records);
            }
            return code;
        }

        /// <summary>
        /// The text the forms show for the outcome of Send.
        /// </summary>
        public static string Result(HttpStatusCode code, string answer)
        {
            if (code == HttpStatusCode.OK) return "Заявка принята, номер " + answer;
            if (code == HttpStatusCode.Forbidden) return "Доступ ограничен: " + answer;
            return "Ошибка: " + answer;
        }

        /// <summary>
        /// The number's status, or null when the service gave none.
        /// </summary>
        public static string GetStatus(string number)
        {
            byte[] data;
            return Call("requests/" + number + "/status", null, out data) == HttpStatusCode.OK ? Encoding.UTF8.GetString(data).Trim() : null;
        }

        /// <summary>
        /// Saves the finished request's response, a КПТ into ClassMSF.KPTPath, others into
        /// ClassMSF.RequestPath; the file, or null when it could not be had.
        /// </summary>
        public static string Download(ClassSentRequest record)
        {
            byte[] data;
            if (Call("requests/" + record.Number + "/response", null, out data) != HttpStatusCode.OK) return null;
            string file = (record.Gkn == GknType.KPT ? ClassMSF.KPTPath : ClassMSF.RequestPath) + "response_" + record.Number + ".zip";
            try
            {
                File.WriteAllBytes(file, data);
                return file;
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("Download", e);
                return null;
            }
        }

        /// <summary>
        /// Asks the status of each of the engineer's unfinished requests and keeps what changed;
        /// a request becomes done only once its response is saved. True when anything changed.
        /// </summary>
        public static bool TestEvents(ClassEnginer enginer)
        {
            List<ClassSentRequest> records = Load();
            bool changed = false;
            foreach (ClassSentRequest record in records)
            {
                if (record.NUM != enginer.NUM || record.Status == Done) continue;
                string status = GetStatus(record.Number);
                if (status == null || status == record.Status) continue;
                if (status == Done)
                {
                    string file = Download(record);
                    if (file == null) continue;
                    record.ResponseFile = file;
                }
                record.Status = status;
                changed = true;
            }
            if (changed) Save(records);
            return changed;
        }

        /// <summary>
        /// The engineer's sent requests, oldest first.
        /// </summary>
        public static List<ClassSentRequest> Records(ClassEnginer enginer)
        {
            return Load().FindAll(r => r.NUM == enginer.NUM);
        }

        static List<ClassSentRequest> Load()
        {
            byte[] data = File.Exists(RecordsFile) ? ClassMSF.FileToBlob(RecordsFile) : null;
            object records = data == null ? null : ClassMSF.DeserializeXML2Obj(data, typeof(List<ClassSentRequest>), false);
            return records == null ? new List<ClassSentRequest>() : (List<ClassSentRequest>)records;
        }

        static void Save(List<ClassSentRequest> records)
        {
            byte[] data = ClassMSF.SerializeObj2XML(records, true);
            if (data != null) File.WriteAllBytes(RecordsFile, data);
        }

        /// <summary>
        /// A GET of the service's path, or a POST of the file when one is given. The code and body
        /// of the service's answer; the code 0 and the error's text when there was none.
        /// </summary>
        static HttpStatusCode Call(string path, string file, out byte[] data)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(ClassMSF.RosreestrUrl), path));
                httpRequest.Timeout = 15000;
                httpRequest.ReadWriteTimeout = 40000;
                if (file != null)
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    httpRequest.Method = "POST";
                    httpRequest.ContentType = "application/zip";
                    httpRequest.ContentLength = bytes.Length;
                    using (Stream dataStream = httpRequest.GetRequestStream())
                        dataStream.Write(bytes, 0, bytes.Length);
                }
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                    return Read(httpResponse, out data);
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                using (HttpWebResponse httpResponse = (HttpWebResponse)e.Response)
                    return Read(httpResponse, out data);
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("ClassExternalSEI " + path, e);
                data = Encoding.UTF8.GetBytes(e.Message);
                return 0;
            }
        }

        static HttpStatusCode Read(HttpWebResponse httpResponse, out byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                httpResponse.GetResponseStream().CopyTo(ms);
                data = ms.ToArray();
            }
            return httpResponse.StatusCode;
        }
    }
}
