using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml.Serialization;
using MapGIS.Data;

namespace WebExternalKI
{
    /// <summary>
    /// The program's shared paths, formats and helpers. FormMain sets the paths at start-up.
    /// </summary>
    public static class ClassMSF
    {
        public static string LogFile = string.Empty;
        public static string TempPath = string.Empty;
        public static string SettingPath = string.Empty;
        public static string RequestPath = string.Empty;
        public static string CertPath = string.Empty;
        public static string KPTPath = string.Empty;
        public static string AssemblyProduct = string.Empty;
        public static string AssemblyVersion = string.Empty;
        public static DateTimeFormatInfo dtfi = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
        public static NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        /// <summary>
        /// The scheme on a KPT that the map form shows.
        /// </summary>
        public static ClassSRZUonKPT SRZUonKPT = null;
        /// <summary>
        /// The address of the state cadastre's web service, loaded from the server by TableRosreestr.
        /// </summary>
        public static string RosreestrUrl = string.Empty;

        public static void logWriter(string text, bool show = false)
        {
            try
            {
                File.AppendAllText(LogFile, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " " + text + Environment.NewLine);
            }
            catch
            {
            }
            if (show) MessageBox.Show(text);
        }

        public static void WriteError(string where, Exception e, bool show = false)
        {
            logWriter(where + ": " + e.Message, show);
        }

        public static void ExtractZip(string zip, string folder)
        {
            ZipFile.ExtractToDirectory(zip, folder);
        }

        /// <summary>
        /// The file's size in MB.
        /// </summary>
        public static double GetFileSize(string file)
        {
            return new FileInfo(file).Length / 1048576.0;
        }

        /// <summary>
        /// The file's bytes, or null when it cannot be read.
        /// </summary>
        public static byte[] FileToBlob(string file)
        {
            try
            {
                return File.ReadAllBytes(file);
            }
            catch (Exception e)
            {
                WriteError("FileToBlob", e);
                return null;
            }
        }

        public static object DeserializeXML2Obj(byte[] data, Type type, bool show)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    return new XmlSerializer(type).Deserialize(ms);
                }
            }
            catch (Exception e)
            {
                WriteError("DeserializeXML2Obj", e, show);
                return null;
            }
        }

        /// <summary>
        /// The counterpart of DeserializeXML2Obj: the object as XML bytes, or null after logging the
        /// error.
        /// </summary>
        public static byte[] SerializeObj2XML(object obj, bool show)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    new XmlSerializer(obj.GetType()).Serialize(ms, obj);
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                WriteError("SerializeObj2XML", e, show);
                return null;
            }
        }

        public static bool Disconnect()
        {
            return true;
        }

        public static string CreateCC(string num)
        {
            return "Нет связи с сервером";
        }

        public static string End()
        {
            return string.Empty;
        }

        public static bool GetCCSEmpty()
        {
            return true;
        }

        public static bool TestMySqlConnection()
        {
            return false;
        }

        public static void TableRosreestr()
        {
        }

        public static bool NewVersion(out string version)
        {
            version = string.Empty;
            return false;
        }
    }
}
