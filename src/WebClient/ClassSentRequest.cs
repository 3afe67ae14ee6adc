using System;
using WebExternalKI;

namespace WebClient
{
    /// <summary>
    /// The record of a request sent to the web service, kept by ClassExternalSEI in
    /// ClassMSF.RequestPath.
    /// </summary>
    public class ClassSentRequest
    {
        public string Number = string.Empty;
        public string TypeName = string.Empty;
        public GknType Gkn = GknType.Empty;
        public string Name = string.Empty;
        public DateTime Date = DateTime.Now;
        /// <summary>
        /// The NUM of the engineer who sent it.
        /// </summary>
        public string NUM = string.Empty;
        public string Status = string.Empty;
        /// <summary>
        /// The downloaded response, empty until the request is done.
        /// </summary>
        public string ResponseFile = string.Empty;
    }
}
