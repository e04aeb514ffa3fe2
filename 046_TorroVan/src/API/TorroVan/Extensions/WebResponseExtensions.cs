/*
 * Turns a WebResponse into its numeric HTTP status code, such as 404 for NotFound; a null or
 * non-HTTP response yields 0.
 */
using System.Net;

namespace TorroVan.API.TorroVan.Extensions
{
    static class WebResponseExtensions
    {
        public static int GetResponseStatusCode(this WebResponse response)
        {
            int statusCodeValue = 0;

            HttpWebResponse httpResponse = response as HttpWebResponse;
            if (httpResponse != null)
            {
                statusCodeValue = (int)httpResponse.StatusCode;
            }

            return statusCodeValue;
        }
    }
}
