using System.Collections.Generic;
using System.IO;

namespace WebExternalKI
{
    /// <summary>
    /// A declarant: a person or an organization that applies for cadastral registration.
    /// </summary>
    public class ClassDeclarant
    {
        public DeclarantType Type = DeclarantType.Person;
        /// <summary>
        /// The full name, or the organization's name.
        /// </summary>
        public string Name = string.Empty;
        /// <summary>
        /// The SNILS, or the OGRN.
        /// </summary>
        public string Num = string.Empty;
        public string Address = string.Empty;

        private static string FileName
        {
            get
            {
                return ClassMSF.SettingPath + "declarants.xml";
            }
        }

        /// <summary>
        /// The saved declarants, or an empty list when there is no readable file.
        /// </summary>
        public static List<ClassDeclarant> Load()
        {
            List<ClassDeclarant> list = null;
            if (File.Exists(FileName))
                list = ClassMSF.DeserializeXML2Obj(ClassMSF.FileToBlob(FileName) ?? new byte[0], typeof(List<ClassDeclarant>), true) as List<ClassDeclarant>;
            return list ?? new List<ClassDeclarant>();
        }

        public static void Save(List<ClassDeclarant> declarants)
        {
            byte[] data = ClassMSF.SerializeObj2XML(declarants, true);
            if (data != null) File.WriteAllBytes(FileName, data);
        }
    }
}
