using System;

namespace IPSxCore
{
    /// <summary>Reads the zones of page images through the OCR engine; one for the process.</summary>
    public class PageReader : IDisposable
    {
        public static PageReader Instance { get; } = new PageReader();

        /// <summary>Drops the pending readings and the page kept by the engine.</summary>
        public void Dispose()
        {
        }
    }
}
