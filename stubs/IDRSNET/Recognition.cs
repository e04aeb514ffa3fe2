// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): pages and text recognition. There is no
// recognition engine here: a page is recognized without finding any text.
using System.Collections.Generic;
using System.Threading;

namespace IDRSNET
{
    public enum BarcodeType
    {
        CODE128,
        TwoDimensional_Datamatrix,
    }

    public class CBasePage : WrapperGlue
    {
        internal CImage m_sourceImage;
        internal CImage m_workImage;

        /// <summary>The image shown in the output.</summary>
        internal CImage DisplayImage => m_sourceImage ?? m_workImage;

        public override void Dispose()
        {
            m_sourceImage?.Dispose();
            m_workImage?.Dispose();
            base.Dispose();
        }
    }

    /// <summary>A page: its source image and the (bitonal) image recognition works on. Both are copied in.</summary>
    public class CPage : CBasePage
    {
        public CPage(CIDRS idrs)
        {
        }

        public CImage SourceImage
        {
            set
            {
                m_sourceImage?.Dispose();
                m_sourceImage = value?.Copy();
            }
        }

        public CImage WorkImage
        {
            set
            {
                m_workImage?.Dispose();
                m_workImage = value?.Copy();
            }
        }

        /// <summary>The text recognition found on the page (none here: no engine).</summary>
        public string Text { get; internal set; }

        internal CPage Copy()
        {
            return new CPage(null) { m_sourceImage = m_sourceImage?.Copy(), m_workImage = m_workImage?.Copy() };
        }
    }

    public class CStorageOptions
    {
        public bool KeepProcessedPages { get; set; } = true;
        public ulong MemoryThreshold { get; set; }
    }

    /// <summary>
    /// The pages of a document, set by index from any thread while a writer takes them in order;
    /// ReadyToClose tells the writer no more pages will come.
    /// </summary>
    public class CDefaultPageCollection
    {
        private readonly Dictionary<uint, CBasePage> m_pages = new Dictionary<uint, CBasePage>();
        private bool m_readyToClose;

        public CStorageOptions StorageOptions { get; } = new CStorageOptions();

        public bool ReadyToClose
        {
            set
            {
                lock (m_pages)
                {
                    m_readyToClose = value;
                    Monitor.PulseAll(m_pages);
                }
            }
        }

        public void SetAt(uint index, CBasePage page)
        {
            lock (m_pages)
            {
                m_pages[index] = ((CPage)page).Copy();
                Monitor.PulseAll(m_pages);
            }
        }

        /// <summary>Waits for page index; null once the collection is closed without it.</summary>
        internal CBasePage Take(uint index)
        {
            lock (m_pages)
            {
                CBasePage page;
                while (!m_pages.TryGetValue(index, out page) && !m_readyToClose)
                    Monitor.Wait(m_pages);
                if (page != null && !StorageOptions.KeepProcessedPages)
                    m_pages.Remove(index);
                return page;
            }
        }
    }

    public class CDocument : WrapperGlue
    {
        public CDefaultPageCollection Pages { get; } = new CDefaultPageCollection();
        public CDocumentMetadata Metadata { get; set; } = new CDocumentMetadata();

        public CDocument(CIDRS idrs, bool isStreaming)
        {
        }
    }

    public class COcrContext : WrapperGlue
    {
    }

    public abstract class COcrParams
    {
    }

    public class COcrPageParams : COcrParams
    {
        public COcrContext Context { get; }

        public COcrPageParams(COcrContext context)
        {
            Context = context;
        }
    }

    public class COcrZonalSettings
    {
        public COcrContext Context { get; set; }
    }

    public class COcrZonalParams : COcrParams
    {
        public CIDRSObjArray<COcrZonalSettings> ZonalSettings { get; set; }
    }

    public class CTextRecognition : WrapperGlue
    {
        public COcrParams OcrParams { get; set; }

        public CTextRecognition(CIDRS idrs)
        {
        }

        /// <summary>No engine: the page is left with no text.</summary>
        public void RecognizeText(CPage page)
        {
        }
    }

    public class CResize : WrapperGlue
    {
    }
}
