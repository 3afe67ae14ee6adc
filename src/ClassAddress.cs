using System.Linq;

namespace WebExternalKI
{
    /// <summary>
    /// A postal address in parts.
    /// </summary>
    public class ClassAddress
    {
        public string PostalCode = string.Empty;
        public string Region = string.Empty;
        public string District = string.Empty;
        public string City = string.Empty;
        public string Street = string.Empty;
        public string House = string.Empty;
        public string Flat = string.Empty;

        /// <summary>
        /// The non-empty parts, joined by ", ".
        /// </summary>
        public string GetAddress()
        {
            return string.Join(", ", new[] { PostalCode, Region, District, City, Street, House, Flat }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
