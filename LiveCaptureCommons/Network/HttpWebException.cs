/*
 * Wraps a failed response's HTTP status code in a WebException so callers can catch it; the code
 * can be set but not read.
 */
using System.Net;
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Network
{
    public class HttpWebException : WebException
    {
        private HttpStatusCode httpStatusCode;

        public HttpStatusCode HttpStatusCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                httpStatusCode = value;
            }
        }
    }
}
