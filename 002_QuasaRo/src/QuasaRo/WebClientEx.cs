/*
 * Extends WebClient so each request gets the configured Timeout in milliseconds, with 0 meaning no
 * timeout, and accepts gzip or deflate compressed responses.
 */
using System.Net;

namespace QuasaRo
{
    public class WebClientEx : WebClient
    {
        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(System.Uri address)
        {
            HttpWebRequest request = base.GetWebRequest(address) as HttpWebRequest;

            // -1 is the HttpWebRequest value for an infinite timeout.
            request.Timeout = this.Timeout == 0 ? -1 : this.Timeout; 
            request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

            return request;
        }
    }
}
