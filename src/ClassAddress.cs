
namespace WebExternalKI
{
    public class ClassAddress
    {
        public string GetAddress()
        {
            return string.Empty;
        }
    }
}
