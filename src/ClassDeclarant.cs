using System.Collections.Generic;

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

        public static List<ClassDeclarant> Load()
        {
            return new List<ClassDeclarant>();
        }

        public static void Save(List<ClassDeclarant> declarants)
        {
        }
    }
}
