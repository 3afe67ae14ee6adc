using WebExternalKI;

namespace WebClient
{
    public static class ClassExternalSEI
    {
        public static bool TestEvents(ClassEnginer enginer)
        {
            return false;
        }
    }
}
