/*
 * Wraps a BinaryData's reading stream as HTTP content whose Content-Type header comes from the
 * data itself or from its file name.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using HeyRed.Mime;
using TorroVan.Types;

namespace LanvaLio.Extensions
{
    static class BinaryDataExtensions
    {
        public static HttpContent ConvertToHttpContent(this BinaryData binaryData)
        {
            // A non-empty ContentType wins; otherwise the type is looked up from
            // OriginalFileName's extension, e.g. "report.pdf" gives "application/pdf".
            string mimeType = !string.IsNullOrEmpty(binaryData.ContentType) ? binaryData.ContentType : MimeTypesMap.GetMimeType(binaryData.OriginalFileName);             
            return
                new StreamContent(binaryData.GetReadingStream())
                {
                    Headers =
                    {
                        ContentType = new MediaTypeHeaderValue(mimeType)
                    }
                };
        }
    }
}
