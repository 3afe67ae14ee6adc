using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace WebExternalKI
{
    /// <summary>
    /// Validates an XML file against a schema from the Schemas folder beside the program.
    /// </summary>
    public class XMLValidation
    {
        public bool Error = false;
        public string Message = string.Empty;

        public XMLValidation(string xmlPath, string schema)
        {
            // The folder the program's own assembly came from: under a host, Application.StartupPath
            // is the host's folder, and Location may be a shadow copy's.
            string folder = Path.GetDirectoryName(new Uri(typeof(XMLValidation).Assembly.CodeBase).LocalPath);
            string xsd = Path.Combine(folder, "Schemas", schema);
            if (!File.Exists(xsd))
            {
                Add(String.Format("Файл схемы {0} не найден", xsd));
                return;
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(null, xsd);
            settings.ValidationEventHandler += (s, e) => Add(e.Exception.LineNumber, e.Exception.LinePosition, e.Message);
            try
            {
                using (XmlReader reader = XmlReader.Create(xmlPath, settings))
                {
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException e)
            {
                Add(e.LineNumber, e.LinePosition, e.Message);
            }
        }

        void Add(int line, int position, string text)
        {
            Add(String.Format("Строка {0}, позиция {1}: {2}", line, position, text));
        }

        void Add(string text)
        {
            Error = true;
            Message += text + Environment.NewLine;
        }
    }
}
