
/*
 * Declarant kinds; Default stands for any kind when lists are filtered.
 */
namespace WebExternalKI
{
    public enum DeclarantType
    {
        Default,
        Person,
        Organization
    }
}
