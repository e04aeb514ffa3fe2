/*
 * Replays stored documents as a stream of images, handing out one image for each Run call. Begin
 * creates a Context that holds all per-run state. On the first Run the Context collects the
 * documents and snapshots the global counters. OpenDocument then publishes document and batch
 * variables and fills the image list through the recursive AddImages. Next emits images from that
 * list and moves on to the next document when the list runs out, setting the stop status when none
 * remain. Free writes the snapshotted counters back and stops reading storage.
 */
using System;
using System.Collections.Generic;
using IPSxCore;
using DraneTia;

namespace DraneTia
{
    internal partial class InputStorage : Plugin
    {
        public override PluginFactory Factory => InputStorageFactory.Instance;

        /// <summary>
        /// Each run gets a fresh Context, so the plugin instance itself keeps no state between
        /// runs.
        /// </summary>
        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        /// <summary>
        /// The cast assumes the context came from Begin; any other IPluginContext throws
        /// InvalidCastException.
        /// </summary>
        public override void Run(IPluginContext context)
        {
            ((Context)context).Run();
        }

        public override void Abort(IPluginContext context)
        {
            ((Context)context).Abort();
        }

        public override void Free(IPluginContext context)
        {
            ((Context)context).Free();
        }

        private partial class Context : IPluginContext
        {
            /// <summary>
            /// Built on the first Run that finds no documents; docIndex is the position of the open
            /// document within it.
            /// </summary>
            private List<Folder> documents;
            /// <summary>
            /// Images of the open document, rebuilt by OpenDocument; index is the position of the
            /// next one to emit.
            /// </summary>
            private List<Image> images;
            /// <summary>
            /// Abort sets this to -1.
            /// </summary>
            private int index;
            private int docIndex;

            private Statistics statistics = new Statistics(true);

            /// <summary>
            /// These fields snapshot the global counters on the first Run, and Free writes them
            /// back after this replay has overwritten variables such as Document.Index and
            /// Image.Index.
            /// </summary>
            private int documentIndex;
            private int pageCount;
            private int pageIndex;
            private int pageDCount;
            private int pageDIndex;
            private int imageCount;
            private int imageIndex;
            private bool rear;

            public Context(Settings settings)
                : base(settings)
            {
            }

            /// <summary>
            /// An image node is added directly, a page node adds the children chosen by the
            /// ImageType setting, and any other node recurses into each child.
            /// </summary>
            private void AddImages(Node node)
            {
                bool isRescaning = Stream.IsRescaning;
                ItemType type = node.Type;
                var inputSettings = (InputStorageSettings)Settings;
                var summary = Stream.Global.Summary;
                if (type == ItemType.Image)
                {
                    // While storage is being read but not processed, an unfinalized image is
                    // dropped before any summary counting.
                    if (Stream.Global.IsReadingStorage && !Stream.Global.IsProcessingStorage && !node.IsFinalized()) return;
                }
                if (type == ItemType.Page)
                {
                    // The summary counts the page and all its children as processed, even those
                    // the filters below then leave out.
                    if (isRescaning) node.PrepareRescan();

                    summary.AddProcessedPage();
                    Reporting.LogData(new ExportData(ActivityId.FilePageCreating, node));
                    summary.AddProcessedImage(node.ChildCount);
                    foreach (Node child in node.Children)
                    {
                        Reporting.LogData(new ExportData(ActivityId.FileImageCreating, child));
                    }
                }
                // Deleted and separator filtering applies only outside a rescan. A deleted node of
                // any type adds 1 to the manually deleted page count.
                if (!isRescaning)
                {
                    if (node.IsDeleted || node.Color == Colors.DeletedColor)
                    {
                        summary.AddManuallyDeletedPage(1);
                        return;
                    }
                    if (inputSettings.SkipSeparator && node.IsSeparator)
                    {
                        return;
                    }
                }
                var imageType = inputSettings.ImageType;
                if (type == ItemType.Image)
                {
                    images.Add((Image)node.Item);
                }
                else
                {
                    // A page or container with no children adds nothing, although a page has
                    // already been counted in the summary.
                    if (!node.HasChildren()) return;

                    if (type == ItemType.Page)
                    {
                        // All keeps every child except deleted ones, and outside a rescan it also
                        // drops unfinalized children unless ExportAll is set.
                        bool all = imageType == ImgTypes.All;
                        if (all)
                        {
                            foreach (Node child in node.Children)
                            {
                                if (!isRescaning && !SystemVariables.ExportAll && !child.IsFinalized()) continue;
                                if (!isRescaning && (child.IsDeleted || child.Color == Colors.DeletedColor)) continue;
                                images.Add((Image)child.Item);
                            }
                        }
                        else
                        {
                            // Otherwise the front pass and then the rear pass each add at most one
                            // image, so a page yields zero to two images.
                            foreach (bool isFront in new bool[] {true, false})
                            {
                                Image anyImage = null;
                                ImageType anyImageType = ImageType.Unknown;
                                foreach (Node child in node.Children)
                                {
                                    if (!isRescaning && (child.IsDeleted || child.Color == Colors.DeletedColor)) continue;
                                    if (child.IsFront != isFront) continue;
                                    switch (imageType)
                                    {
                                        case ImgTypes.Any:
                                            {
                                                ImageType childImageType = child.ImageType;
                                                // Any keeps the child with the highest ImageType
                                                // value on this side. Because the comparison is
                                                // strict, the first of equal children wins, and a
                                                // child not greater than Unknown is never picked.
                                                if (childImageType > anyImageType)
                                                {
                                                    anyImageType = childImageType;
                                                    anyImage = (Image)child.Item;
                                                }
                                                break;
                                            }
                                        case ImgTypes.Color:
                                            // Each colour child overwrites anyImage, so the last
                                            // colour child on the side is kept. The continue skips
                                            // to the next child, not out of the switch.
                                            if (child.ImageType != ImageType.Color) continue;
                                            anyImage = (Image)child.Item;
                                            break;
                                        case ImgTypes.Mono:
                                            {
                                                ImageType childImageType = child.ImageType;
                                                // Mono keeps the highest-valued non-colour type,
                                                // using the same strict comparison as Any.
                                                if (childImageType == ImageType.Color || childImageType <= anyImageType) continue;
                                                anyImageType = childImageType;
                                                anyImage = (Image)child.Item;
                                                break;
                                            }
                                        case ImgTypes.GrayScale:
                                            {
                                                ImageType childImageType = child.ImageType;
                                                // The last grayscale child on the side wins.
                                                if (childImageType != ImageType.GrayScale) continue;
                                                anyImage = (Image)child.Item;
                                                break;
                                            }
                                    }
                                }
                                // A side with no matching child contributes nothing.
                                if (anyImage != null) images.Add(anyImage);
                            }
                        }
                    }
                    else
                    {
                        // Containers above page level recurse, so the images keep the tree order.
                        foreach (Node child in node.Children)
                        {
                            AddImages(child);
                        }
                    }
                }
            }

            /// <summary>
            /// Publishes the document fields as "Kind.FieldName" variables, adding a ".Format"
            /// entry for date fields. It then publishes batch variables, resets images and index,
            /// and refills the image list.
            /// </summary>
            private void OpenDocument(Folder document)
            {
                var documentNode = document.Node;
                if (document.Fields != null)
                {
                    foreach (var field in document.Fields)
                    {
                        string name = document.Kind + "." + field.Name;
                        Stream.Global.Variables[name] = field.Value;
                        if (field.Descriptor.Type.BaseType == BaseType.Date)
                        {
                            Stream.Global.Variables[name + ".Format"] = field.Descriptor.Culture.DateTimePattern;
                        }
                    }
                }
                // A batch read as one document (captured without documents) is its own batch.
                var batchNode = documentNode.GetParent(ItemType.Chapter);
                if (batchNode != null)
                {
                    Stream.Global.Variables["Batch.Name"] = batchNode.Name;
                    Stream.Global.Variables["Batch.IsExported"] = batchNode.IsExported;
                    // Batch.Type and the batch field variables are set only when the batch item is
                    // a Folder.
                    if (batchNode.Item is Folder)
                    {
                        var batch = (Folder)batchNode.Item;
                        Stream.Global.Variables["Batch.Type"] = batch.Kind;
                        foreach (var field in batch.Fields)
                        {
                            Stream.Global.Variables[batch.Kind + "." + field.Name] = field.Value;
                        }
                    }
                    batchNode.PrepareExportation();
                }

                // The reset has to happen before the fill, because Next reads from index 0 of the
                // new list.
                images = new List<Image>();
                index = 0;
                if (documentNode.Type == ItemType.Document)
                {
                    Stream.Global.ReadStorageAt(documentNode);
                    string path;
                    // A document named "." gets a path built from the root name and docIndex + 1,
                    // so the first document gets the root name followed by "1".
                    if (documentNode.Name == ".")
                    {
                        var root = Node.GetName(ItemType.Root);
                        path = root + (docIndex + 1);
                    }
                    else
                    {
                        path = documentNode.Path;
                    }
                    Stream.Global.Variables["Document.Index"] = document.Index + 1;
                    Stream.Global.Variables["Document.Path"] = path;
                    // The name is the last path segment without its extension.
                    Stream.Global.Variables["Document.Name"] = System.IO.Path.GetFileNameWithoutExtension(path);
                    Stream.Global.Variables["Document.Type"] = document.Kind;
                    Stream.Global.Variables["Document.GUID"] = document.Guid;
                    Stream.Global.Variables["Document.IsExported"] = document.Node.IsExported;
                    foreach (Node child in documentNode.Children)
                    {
                        // Children after the first separator are left out of this document.
                        if (child.Type == ItemType.Separator) break;
                        AddImages(child);
                    }
                    // This branch publishes Image.Count, while the branch below publishes
                    // Image.TotalCount instead.
                    Stream.Global.Variables["Image.Count"] = images.Count;
                }
                else
                {
                    Stream.Global.ReadStorageAt(documentNode);
                    int documentPosition = document.Index + 1;
                    // Document.Index is its one-based position among its parent's children; a separator at
                    // position 0 publishes its index as 2.
                    if (document.Type == ItemType.Separator && documentPosition < 2)
                    {
                        documentPosition = 2;
                    }
                    Stream.Global.Variables["Document.Index"] = documentPosition;
                    string path = documentNode.Path;
                    Stream.Global.Variables["Document.Path"] = path;
                    Stream.Global.Variables["Document.Name"] = document.Name;
                    Stream.Global.Variables["Document.Type"] = document.Kind;
                    Stream.Global.Variables["Document.GUID"] = document.Guid;
                    Stream.Global.Variables["Document.IsExported"] = document.Node.IsExported;
                    if (documentNode.Type == ItemType.Separator)
                    {
                        // For a separator, the images come from the siblings that follow it, up to
                        // the next separator.
                        foreach (Node node in documentNode.RealParent.EnumerateAfter(documentNode))
                        {
                            if (node.Type == ItemType.Separator) break;
                            AddImages(node);
                        }
                    }
                    else
                    {
                        AddImages(document.Node);
                    }
                    Stream.Global.Variables["Image.TotalCount"] = images.Count;
                }
            }

            /// <summary>
            /// Called once per image. A pending cancel stops the stream before any loading.
            /// </summary>
            public void Run()
            {
                if (Stream.Global.IsCancelling)
                {
                    Stream.Status = StreamContext.StatusStop;
                    return;
                }
                // True on the first call, when documents is null. Later calls skip the loading as
                // long as documents remain.
                if ((index <= 0) && (((documents == null) || (docIndex >= documents.Count))))
                {
                    // When storage is not being read, the call returns without changing the
                    // status, so nothing is emitted.
                    if (!Stream.Global.IsReadingStorage) return;
                    Folder document = Stream.Global.Document;
                    documents = new List<Folder>();
                    if (Stream.Global.Folder != null)
                    {
                        AddDocuments(Stream.Global.Folder);
                    }
                    else if (document != null)
                    {
                        documents.Add(document);
                    }
                    if (documents.Count == 0)
                    {
                        Stream.Status = StreamContext.StatusStop;
                        return;
                    }

                    this.documentIndex = Stream.Global.DocumentIndex;
                    this.pageIndex = Stream.Global.PageIndex;
                    this.pageCount = Stream.Global.PageCount;
                    this.imageIndex = Stream.Global.ImageIndex;
                    this.imageCount = Stream.Global.ImageCount;
                    this.rear = Stream.Global.Rear;
                    // Missing Page.DCount or Page.DIndex variables are snapshotted as 0; present
                    // values go through Convert.ToInt32.
                    this.pageDCount = Stream.Global.Variables.TryGetValue("Page.DCount", out var dCount) ? Convert.ToInt32(dCount) : 0;
                    this.pageDIndex = Stream.Global.Variables.TryGetValue("Page.DIndex", out var dIndex) ? Convert.ToInt32(dIndex) : 0;

                    // Only the first document is opened here; Next advances to the rest.
                    OpenDocument(documents[0]);
                }
                Next();
            }

            /// <summary>
            /// When the list is exhausted, docIndex advances and the next document opens. If that
            /// document has no images, the call emits nothing and the following call advances
            /// again. Example: documents with 0 and 3 images: the first Run opens the empty one,
            /// then Next opens the second and emits its first image.
            /// </summary>
            private void Next()
            {
                if (index >= images.Count)
                {
                    docIndex++;
                    if (docIndex >= documents.Count)
                    {
                        Stream.Status = StreamContext.StatusStop;
                        return;
                    }
                    OpenDocument(documents[docIndex]);
                }
                if (index < images.Count)
                {
                    var img = images[index++];
                    if (img.Node != null && Stream.IsRescaning && Stream.Global.Duplex)
                    {
                        // In a duplex rescan the side comes from the position, using the
                        // already-incremented index. The 1st and 3rd images are front, and the 2nd
                        // and 4th are rear.
                        img.Node.IsFront = (index % 2) > 0;
                    }
                    // The second argument is the rear flag, the inverse of IsFront.
                    Stream.SetImage(img, !img.Node.IsFront, null);
                    // Its page publishes its stored page type, as the capture types it (Page.Type).
                    Stream.Global.Variables["Page.Type"] = Stream.Global.Page?.Kind;
                    Stream.Global.ClearOutputImages();
                    Stream.Global.AddOutputImage(img);
                    // One-based, because index was incremented when the image was taken.
                    Stream.Global.Variables["Image.Index"] = index;
                }
            }

            public void Abort()
            {
                // Stops the stream; the next emitted image, if any, would come after a reload
                // check on index.
                index = -1;
                Stream.Status = StreamContext.StatusStop;
            }

            /// <summary>
            /// Restores the counters snapshotted on the first Run, deriving Image.Front from the
            /// saved rear flag.
            /// </summary>
            public void Free()
            {
                Stream.Global.Variables["Document.Index"] = documentIndex;
                Stream.Global.Variables["Page.Count"] = pageCount;
                Stream.Global.Variables["Page.Index"] = pageIndex;
                Stream.Global.Variables["Page.DCount"] = pageDCount;
                Stream.Global.Variables["Page.DIndex"] = pageDIndex;
                Stream.Global.Variables["Image.Count"] = imageCount;
                Stream.Global.Variables["Image.Index"] = imageIndex;
                Stream.Global.Variables["Image.Rear"] = rear;
                Stream.Global.Variables["Image.Front"] = !rear;
                Stream.StopReadingStorage();
            }
        }
    }
}
