using System.IO;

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
            if (Empty) return string.Empty;
            switch (Type)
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
    }
}
