using System.Collections.Generic;
using System.IO;

namespace WebExternalKI
{
    /// <summary>
    /// A directory of texts (document names, issuers, clients), kept in its own file in
    /// ClassMSF.SettingPath.
    /// </summary>
    public class ClassBook
    {
        public BookType Type;
        public List<string> Items = new List<string>();

        private static string FileName(BookType type)
        {
            return ClassMSF.SettingPath + "book-" + type + ".xml";
        }

        /// <summary>
        /// The directory as saved, or an empty one when there is no readable file.
        /// </summary>
        public static ClassBook Create(BookType type)
        {
            ClassBook book = null;
            if (File.Exists(FileName(type)))
                book = ClassMSF.DeserializeXML2Obj(ClassMSF.FileToBlob(FileName(type)) ?? new byte[0], typeof(ClassBook), true) as ClassBook;
            if (book == null) book = new ClassBook();
            book.Type = type;
            return book;
        }

        public void Save()
        {
            byte[] data = ClassMSF.SerializeObj2XML(this, true);
            if (data != null) File.WriteAllBytes(FileName(Type), data);
        }
    }
}
