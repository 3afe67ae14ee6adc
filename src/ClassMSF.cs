using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml.Serialization;
using MapGIS.Data;
using MySqlConnector;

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

        /// <summary>
        /// Extracts the archive into the folder; an unreadable archive is logged and left alone.
        /// </summary>
        public static void ExtractZip(string zip, string folder)
        {
            try
            {
                ZipFile.ExtractToDirectory(zip, folder);
            }
            catch (Exception e)
            {
                WriteError("ExtractZip", e);
            }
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

        /// <summary>
        /// The connection to the maker's server, opened by CreateCC and kept until Disconnect.
        /// </summary>
        public static MySqlConnection Connection = null;
        // The latest end of an access period that CreateCC found, null when there is none.
        static DateTime? accessEnd = null;

        /// <summary>
        /// Closes the connection if there is one; true once there is none.
        /// </summary>
        public static bool Disconnect()
        {
            try
            {
                if (Connection != null) Connection.Dispose();
            }
            catch (Exception e)
            {
                WriteError("Disconnect", e);
            }
            Connection = null;
            return true;
        }

        /// <summary>
        /// Opens the connection and reads the access periods of num that end today or later;
        /// "" when the server answered, else the error's text.
        /// </summary>
        public static string CreateCC(string num)
        {
            accessEnd = null;
            Disconnect();
            try
            {
                // The program's own configuration file, also when another host loads the program.
                Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(ClassMSF).Assembly.Location);
                Connection = new MySqlConnection(config.ConnectionStrings.ConnectionStrings["Server"].ConnectionString);
                Connection.Open();
                using (MySqlCommand cmd = new MySqlCommand("SELECT MAX(date_end) FROM access WHERE num = @num AND date_end >= CURDATE()", Connection))
                {
                    cmd.Parameters.AddWithValue("@num", num);
                    object end = cmd.ExecuteScalar();
                    if (end is DateTime) accessEnd = (DateTime)end;
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                WriteError("CreateCC", e);
                return e.Message;
            }
        }

        /// <summary>
        /// The latest end of access as dd.MM.yyyy, "" when there is none.
        /// </summary>
        public static string End()
        {
            return accessEnd == null ? string.Empty : accessEnd.Value.ToString("dd.MM.yyyy", dtfi);
        }

        /// <summary>
        /// True when CreateCC found no access period.
        /// </summary>
        public static bool GetCCSEmpty()
        {
            return accessEnd == null;
        }

        public static bool TestMySqlConnection()
        {
            try
            {
                return Connection != null && Connection.State == ConnectionState.Open && Connection.Ping();
            }
            catch (Exception e)
            {
                WriteError("TestMySqlConnection", e);
                return false;
            }
        }

        /// <summary>
        /// Loads RosreestrUrl, the address of the state cadastre's web service, from the server.
        /// </summary>
        public static void TableRosreestr()
        {
            try
            {
                using (MySqlCommand cmd = new MySqlCommand("SELECT url FROM rosreestr LIMIT 1", Connection))
                {
                    object url = cmd.ExecuteScalar();
                    if (url is string) RosreestrUrl = (string)url;
                }
            }
            catch (Exception e)
            {
                WriteError("TableRosreestr", e);
            }
        }

        /// <summary>
        /// True, with the newest version published on the server, when it is newer than this one.
        /// </summary>
        public static bool NewVersion(out string version)
        {
            version = string.Empty;
            if (!TestMySqlConnection()) return false;
            Version newest = null;
            try
            {
                using (MySqlCommand cmd = new MySqlCommand("SELECT version FROM versions", Connection))
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Version v;
                        if (Version.TryParse(reader.GetString(0), out v) && (newest == null || v > newest)) newest = v;
                    }
                }
            }
            catch (Exception e)
            {
                WriteError("NewVersion", e);
                return false;
            }
            if (newest == null) return false;
            version = newest.ToString();
            return newest > new Version(AssemblyVersion);
        }
    }
}
