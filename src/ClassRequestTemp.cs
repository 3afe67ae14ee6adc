using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace WebExternalKI
{
    /// <summary>
    /// A request ready to be sent: its kind, name and package file.
    /// </summary>
    public class ClassRequestTemp
    {
        public ReqType Type = ReqType.GKN;
        public GknType Gkn = GknType.Empty;
        public string Name = string.Empty;
        /// <summary>
        /// The package, req_GUID.zip in ClassMSF.TempPath.
        /// </summary>
        public string FileName = string.Empty;

        public bool Empty
        {
            get { return string.IsNullOrEmpty(FileName) || !File.Exists(FileName); }
        }

        /// <summary>
        /// The package's size in KB.
        /// </summary>
        public long Size
        {
            get { return Empty ? 0 : new FileInfo(FileName).Length / 1024; }
        }

        /// <summary>
        /// The Russian name of the kind, as the menu item shows it; empty when there is no package.
        /// </summary>
        public string TypeName()
        {
            return Empty ? string.Empty : TypeName(Type);
        }

        public static string TypeName(ReqType type)
        {
            switch (type)
            {
                case ReqType.UploadDocs_MP: return "Заявление о постановке на ГКУ ЗУ";
                case ReqType.Change_MP: return "Заявление о государственном учете изменений ЗУ";
                case ReqType.FixErrors_MP: return "Заявление об исправлении кадастровой ошибки ЗУ";
                case ReqType.AddDocs_MP: return "Заявление о внесении доп. документов ЗУ";
                case ReqType.UploadDocs_TP: return "Заявление о постановке на ГКУ ОКС";
                case ReqType.Change_TP: return "Заявление о государственном учете изменений ОКС";
                case ReqType.FixErrors_TP: return "Заявление об исправлении кадастровой ошибки ОКС";
                case ReqType.AddDocs_TP: return "Заявление о внесении доп. документов ОКС";
                case ReqType.OffStateCadaster_TP: return "Заявление о снятии с государственного учёта ОКС";
                case ReqType.MP: return "Межевой план";
                case ReqType.TP: return "Технический план";
                case ReqType.FIR: return "Запрос КВ из ФИР";
                default: return "Запрос сведений ГКН";
            }
        }

        /// <summary>
        /// Drops the package and its file, so that Empty holds and the name is empty.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName)) File.Delete(FileName);
            }
            catch (System.Exception e)
            {
                ClassMSF.WriteError("ClassRequestTemp.Clear", e);
            }
            FileName = string.Empty;
            Name = string.Empty;
        }

        /// <summary>
        /// The problem with a cadastral number, "" when it fits: an object's number
        /// (NN:NN:NNNNNN(N):N) for КВ and КП, a quarter's (NN:NN:NNNNNN(N)) for КПТ.
        /// </summary>
        public static string CheckNumber(string number, GknType gkn)
        {
            if (string.IsNullOrWhiteSpace(number)) return "Не указан кадастровый номер";
            if (gkn == GknType.KPT)
            {
                return Regex.IsMatch(number, "^[0-9]{2}:[0-9]{2}:[0-9]{6,7}$") ? string.Empty
                    : "Кадастровый номер квартала \"" + number + "\" не соответствует формату NN:NN:NNNNNN(N)";
            }
            return Regex.IsMatch(number, "^[0-9]{2}:[0-9]{2}:[0-9]{6,7}:[0-9]+$") ? string.Empty
                : "Кадастровый номер объекта \"" + number + "\" не соответствует формату NN:NN:NNNNNN(N):N";
        }

        /// <summary>
        /// Builds the package req_GUID.zip in ClassMSF.TempPath: req_GUID.xml with the request's
        /// data, the main package and the documents (file, name, issuer), each file with its
        /// signature made with the engineer's certificate. number is the cadastral number, or the
        /// earlier application's number for the AddDocs kinds. Null after a message on failure.
        /// </summary>
        public static ClassRequestTemp Build(ClassEnginer enginer, ReqType type, GknType gkn, string name, string number,
            ClassDeclarant declarant, string package, List<string[]> docs)
        {
            string guid = Guid.NewGuid().ToString();
            string folder = ClassMSF.TempPath + guid + "\\";
            string zip = ClassMSF.TempPath + "req_" + guid + ".zip";
            bool addDocs = type == ReqType.AddDocs_MP || type == ReqType.AddDocs_TP;
            docs = docs ?? new List<string[]>();
            XElement xml = new XElement("CR_ZC_REQ_Reqest",
                new XAttribute("Guid", guid),
                new XAttribute("Date", DateTime.Now.ToString("s")),
                new XElement("Type", type),
                new XElement("GknType", gkn),
                string.IsNullOrEmpty(number) ? null : new XElement(addDocs ? "ApplicationNumber" : "CadastralNumber", number),
                Element("Enginer", "Surname", enginer.Surname, "Name", enginer.Name, "Patronymic", enginer.Patronymic,
                    "Email", enginer.Email, "Phone", enginer.Phone, "CertNumber", enginer.CertNumber,
                    "Municipal", enginer.Municipal, "NUM", enginer.NUM),
                declarant == null ? null : Element("Declarant", "Type", declarant.Type, "Name", declarant.Name,
                    "Num", declarant.Num, "Address", declarant.Address),
                string.IsNullOrEmpty(package) ? null : Element("Package", "File", Path.GetFileName(package)),
                docs.Select(d => Element("Document", "File", Path.GetFileName(d[0]), "Name", d[1], "Issuer", d[2])));
            List<string> files = new List<string>();
            try
            {
                Directory.CreateDirectory(folder);
                files.Add(folder + "req_" + guid + ".xml");
                xml.Save(files[0]);
                List<string> sources = docs.Select(d => d[0]).ToList();
                if (!string.IsNullOrEmpty(package)) sources.Insert(0, package);
                foreach (string source in sources)
                {
                    files.Add(folder + Path.GetFileName(source));
                    File.Copy(source, files[files.Count - 1], true);
                }
                using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    foreach (string file in files)
                    {
                        if (!Sign.SignFile(enginer.X509Cert, file))
                            throw new Exception("не удалось подписать файл " + Path.GetFileName(file));
                        archive.CreateEntryFromFile(file, Path.GetFileName(file));
                        archive.CreateEntryFromFile(file + ".sig", Path.GetFileName(file) + ".sig");
                    }
                }
                return new ClassRequestTemp { Type = type, Gkn = gkn, Name = name, FileName = zip };
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("Формирование заявки", e, true);
                if (File.Exists(zip)) File.Delete(zip);
                return null;
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// An element with attributes given as name, value pairs.
        /// </summary>
        static XElement Element(string name, params object[] attributes)
        {
            XElement element = new XElement(name);
            for (int i = 0; i < attributes.Length; i += 2)
                element.Add(new XAttribute((string)attributes[i], attributes[i + 1] ?? string.Empty));
            return element;
        }
    }
}
