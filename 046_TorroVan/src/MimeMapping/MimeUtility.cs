namespace TorroVan.MimeMapping
{
    /// <summary>
    /// Maps a file name (or path or URL) to its MIME type from its extension.
    /// </summary>
    public static class MimeUtility
    {
        /// <summary>
        /// Unknown extensions give "application/octet-stream".
        /// </summary>
        public static string GetMimeMapping(string fileName)
        {
            return System.Web.MimeMapping.GetMimeMapping(fileName);
        }
    }
}
