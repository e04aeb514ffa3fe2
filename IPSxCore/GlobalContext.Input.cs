using System;
using System.Linq;

namespace IPSxCore
{
    /// <summary>How an input takes its files: left where they are, or deleted (moved away) after the run.</summary>
    public enum HardwareMode
    {
        OnlyPrinter,
        OnlyPrinterDelete,
    }

    /// <summary>The print code of the BOF "FastLink" export, read from the project's BOFICP parameter.</summary>
    public static class FastLink
    {
        public static string PrintCode { get; set; } = string.Empty;

        /// <summary>The parameter's format is not in the sources: a project that sets it is refused.</summary>
        public static void Initialize(string encodedData)
        {
            PrintCode = string.Empty;
            if (!string.IsNullOrEmpty(encodedData))
                throw new NotSupportedException("The FastLink parameter's format is unknown");
        }
    }

    /// <summary>What an input reads and records: the source folder, the import mode, the imprinter text.</summary>
    public partial class GlobalContext
    {
        public HardwareMode ImportMode { get; set; }

        /// <summary>The stored folder (batch) an input reads its documents from.</summary>
        public Folder Folder { get; set; }

        /// <summary>The text the imprinter prints on the pages.</summary>
        public string EndorserText { get; private set; }

        public void SetEndorserText(string text) => EndorserText = text;

        /// <summary>Recomputes the formula fields of the current document.</summary>
        public void EvaluateFields(bool all) => Document?.UpdateValues();

        /// <summary>Sets the run on a stored document (or separator, or folder read as a document): the current document and its index (from 1).</summary>
        public void ReadStorageAt(Node node)
        {
            Document = node.Item as Folder;
            DocumentIndex = node.Index + 1;
        }

        public void ClearOutputImages() => OutputImages.Clear();

        public void AddOutputImage(Image image) => AddOutputImage(image.PathOnDisk);
    }

    /// <summary>The input's side of the stream: where its documents go and the image it hands on.</summary>
    public partial class StreamContext
    {
        /// <summary>The node the input's documents go into (a new batch under Node.Master when none is set).</summary>
        public Node Output { get; set; }

        /// <summary>The node new pages go before, when it is among their document's (or output's) children; else they go at the end.</summary>
        public Node InsertBefore { get; set; }

        public bool IsRescaning { get; set; }

        /// <summary>The run attaches its new pages to a stored batch (Page.IsAttached).</summary>
        public bool IsAttaching { get; set; }

        /// <summary>The name of the current document; setting it renames the document.</summary>
        public string DocumentPath
        {
            get => Global.Document?.Name;
            set
            {
                if (Global.Document?.Node != null)
                    Global.Document.Node.Name = value;
            }
        }

        /// <summary>
        /// Starts a document named name, of the default document type, with the page just set
        /// (the current document is only renamed when that page is all it holds).
        /// </summary>
        public void NewDocument(string name)
        {
            var current = Global.Document?.Node;
            if (current != null && Node != null && current.Children.All(c => c == Node))
            {
                DocumentPath = name;
                return;
            }
            var document = new Document(name) { IndexingType = TypesContext.DefaultDocumentType };
            GetOutput().AddAfter(new Node(document), current ?? Node);
            Global.Document = document;
            Global.DocumentCount++;
            if (Node != null)
                document.Node.Add(Node);
        }

        public void SetImage(string path, bool rear) => SetImage(new Image(path), rear, null);

        /// <summary>
        /// Hands the image on. A new image goes into the tree: a rear side onto the page given (or
        /// the current one), else on a new page of the current document (of the output when there
        /// is none yet), put before InsertBefore or at the end. The page's flag is published as Page.IsAttached
        /// (the Bates wizard's "except attached" condition reads it), its place among the pages of its document (of its
        /// batch, out of a document) as Page.Index and Page.DIndex of Page.Count and Page.DCount, the image's side as
        /// Image.Front and Image.Rear (the Bates wizard's page and side options, its "Page 1 / N", an output type's side), its
        /// kind as Image.IsColor, Image.IsGrayscale and Image.IsBitonal and whether it is its page's best (Image.IsBest) (an
        /// output type's condition).
        /// </summary>
        public void SetImage(Image image, bool rear, Node page)
        {
            if (image.Node == null)
            {
                page = page ?? (rear ? Node : null);
                if (page == null)
                {
                    var parent = Global.Document?.Node ?? GetOutput();
                    page = parent.Insert(new Node(new Page(image.Name)), InsertBefore?.RealParent == parent ? InsertBefore.Index : parent.ChildCount);
                    page.Item.IsAttached = IsAttaching;
                }
                page.Add(new Node(image)).IsFront = !rear;
            }
            Node = image.Node.GetParent(ItemType.Page) ?? image.Node;
            Global.Image = image;
            Global.Page = Node.Item as Page;
            Global.Variables["Page.IsAttached"] = Global.Page?.IsAttached == true;
            PublishPlace();
            Global.Variables["Image.Rear"] = rear;
            Global.Variables["Image.Front"] = !rear;
            Global.Variables["Image.IsBest"] = Node.GetBestImage() == image;
            Global.Variables["Image.IsColor"] = image.ImageType == ImageType.Color;
            Global.Variables["Image.IsGrayscale"] = image.ImageType == ImageType.Grayscale;
            Global.Variables["Image.IsBitonal"] = image.ImageType == ImageType.Bitonal;
            Global.Rear = rear;
        }

        /// <summary>Publishes the page's place among the pages of its document (of its batch, out of a document): Page.Index and Page.DIndex of Page.Count and Page.DCount.</summary>
        public void PublishPlace()
        {
            var pages = Node.RealParent.Children.Where(n => n.Type == ItemType.Page && !n.IsDeleted).ToList();
            Global.Variables["Page.Index"] = Global.Variables["Page.DIndex"] = pages.IndexOf(Node) + 1;
            Global.Variables["Page.Count"] = Global.Variables["Page.DCount"] = pages.Count;
        }

        public void StopReadingStorage() => Global.IsReadingStorage = false;

        /// <summary>
        /// Starts a batch (Folder.Create, under Node.Master) with the page just set and its document, when the page
        /// is the document's first (else with the document's part from the page on). The listeners are told the
        /// current batch is complete ("closePreviousBatch") before the new one is added, so they take it without the
        /// page. The new batch is the output from then on.
        /// </summary>
        public Node NewBatch()
        {
            var parent = Node.RealParent;
            var moved = parent.Type != ItemType.Document ? Node : Node.Index == 0 ? parent : Node.Split();
            var batch = Folder.Create(Node.Master, ItemType.Batch, false);
            batch.Add(moved);
            if (moved.Item is Document document)
                Global.Document = document;
            GlobalContext.SendEvent("closePreviousBatch", Output.Item);
            Output = Node.Master.Add(batch);
            return Output;
        }

        private Node GetOutput()
        {
            if (Output == null)
                Output = Node.Master.Add(Folder.Create(Node.Master, ItemType.Batch, false));
            return Output;
        }
    }

    public partial class GlobalContext
    {
        /// <summary>The scanned images of the scan running, in the order they were scanned.</summary>
        public OrderedTasks<Image> OrderedScanTasks { get; set; }
    }
}
