using System.Collections.Generic;

namespace WebExternalKI
{
    public class ClassBook
    {
        public BookType Type;
        public List<string> Items = new List<string>();

        public static ClassBook Create(BookType type)
        {
            return new ClassBook { Type = type };
        }

        public void Save()
        {
        }
    }
}
