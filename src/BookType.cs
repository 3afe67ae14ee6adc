
/*
 * Selects a ClassBook directory; each name gives its own file, e.g. book-Client.xml.
 */
namespace WebExternalKI
{
    public enum BookType
    {
        DocumentName,
        IssueOrgan,
        Client
    }
}
