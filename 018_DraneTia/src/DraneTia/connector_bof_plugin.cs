/*
 * Exports scanned pages through ConnectorBOFSettings as a sequence of output messages: start
 * batch, start document, transfer page, end document and end batch. The plugin forwards Begin,
 * Run, End and Abort to a Context, whose _state decides which start messages Run sends before the
 * current image goes to Process. Process holds image paths per page side by bit depth and sends
 * them as one page transfer, closing the document at each last image. End sends what is held,
 * closes the open document and batch, calls AppClose and deletes the temporary image copies.
 * ConnectorBOFControl is the settings page that picks the target format folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RenvaVel;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxCore.Expression;
using DraneTia.Output;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using Microsoft.Win32;
using BitMiracle.LibTiff.Classic;

namespace DraneTia
{
    /// <summary>
    /// Each callback forwards to the Context returned by Begin; the casts in Run, End and Abort
    /// assume the host passes back that same object.
    /// </summary>
    class ConnectorBOF : Plugin
    {
        public override IPSxCore.PluginFactory Factory
        {
            get { return ConnectorBOFFactory.Instance; }
        }

        public override IPSxCore.IPluginContext Begin(IPSxCore.Settings settings)
        {
            var context = new Context(settings);
            context.Begin(this);
            return context;
        }

        public override void Run(IPSxCore.IPluginContext context)
        {
            ((Context)context).Run(this);
        }

        public override void End(IPSxCore.IPluginContext context)
        {
            ((Context)context).End(this);
        }

        public override void Abort(IPSxCore.IPluginContext context)
        {
            ((Context)context).Abort(this);
        }

        private class Context : IPSxCore.IPluginContext
        {
            private bool _cancelled = false;
            /// <summary>
            /// Set when a page is skipped, so the next transferred side starts a new page number
            /// even if it is a rear.
            /// </summary>
            private bool _hasBeenSkipped = false;
            /// <summary>
            /// _docCount, _pagCount and _imgCount are running totals for OM_ENDBTC; _pagCount and
            /// _imgCount are not reset per document, so OM_ENDDOC reports totals since Begin.
            /// </summary>
            private int _docCount = 0;
            private int _pagCount = 0;
            private int _imgCount = 0;
            /// <summary>
            /// _docNumber and _pagNumber number documents and page sheets in the messages;
            /// _pagNumber is not reset when a new document starts.
            /// </summary>
            private int _docNumber = 0;
            private int _pagNumber = 0;
            /// <summary>
            /// Docket index values read in StartDocument and reused by EndDocument to build the
            /// same index block.
            /// </summary>
            private List<string> _index;
            /// <summary>
            /// 0 before the batch starts, 1 with the batch open and no document, 2 with a document
            /// open; EndDocument and EndBatch act only in states 2 and 1.
            /// </summary>
            private int _state = 0;
            private int _imgNumber = 0;
            /// <summary>
            /// Last value of a page field named Imprinter; it stays until a later page supplies
            /// another.
            /// </summary>
            private string _imprinter = null;
            private List<string> files = new List<string>();

            /// <summary>
            /// Image paths held for one page side, indexed by depth: 0 for 1-bit, 1 for 8-bit, 2
            /// for 24-bit.
            /// </summary>
            readonly string[] _pages = new string[3];

            /// <summary>The page, and its side, whose images _pages holds.</summary>
            private IPSxCore.Page _page;
            private bool _rear;

            public Context(IPSxCore.Settings settings)
              : base(settings)
            {}

            /// <summary>
            /// Resets the counters and state, then loads the settings and calls AppOpen, which End
            /// pairs with AppClose; without ConnectorBOFSettings nothing is opened.
            /// </summary>
            public void Begin(IPSxCore.Plugin plugin)
            {
                _state = 0;
                _docCount = 0;
                _pagCount = 0;
                _imgCount = 0;
                _docNumber = 0;
                _pagNumber = 0;
                _imgNumber = 0;

                var settings = Settings as ConnectorBOFSettings;
                if(settings == null)
                    return;

                settings.Load();

                settings.AppOpen();
            }

            private void StartBatch()
            {
                // The state moves to 1 before any early return, so Run does not try StartBatch
                // again for this context even when no batch item is found.
                _state = 1;

                var settings = Settings as ConnectorBOFSettings;
                if(settings == null)
                    return;

                // Writes settings.Root as the Program key of the Install section in the ProgIni
                // file before the batch message is sent.
                IPSxCore.FileIO.WritePrivateProfileString("Install", "Program", settings.Root, settings.ProgIni);

                // The current page's item with fields is the field level, its parent's item is the
                // docket and the docket's parent's item is the batch; if any level is null, no
                // OM_STARTBTC is sent.
                var field = Stream.Global.Page.Node.GetItemWithFields();

                var docket = field?.Parent.GetItemWithFields();

                var batch = docket?.Parent.GetItemWithFields();

                if (batch == null)
                    return;

                var variables = new VariableCollection();
                // The global variables are copied under a lock on their key collection, so
                // Filepath is evaluated against a fixed copy; null keys are left out.
                lock (Stream.Global.Variables.Keys)
                {
                    foreach (var key in Stream.Global.Variables.Keys)
                    {
                        if (key != null)
                            variables[key] = Stream.Global.Variables[key];
                    }
                }

                // Each value is appended with its 1-based position, so three values go in as 1, 2
                // and 3, and a final Append without a value ends the block; the label blocks below
                // are built the same way.
                List<string> values = settings.GetValues(batch);

                byte[] mbtcdata = new byte[0];
                for (int i = 0; i < values.Count; i++)
                    settings.Append(ref mbtcdata, values[i], i + 1);

                settings.Append(ref mbtcdata);

                List<string> labels = settings.GetLabels(batch);

                int BtcFieldCount = labels.Count;
                byte[] BtcFieldLabels = new byte[0];
                for (int i = 0; i < labels.Count; i++)
                    settings.Append(ref BtcFieldLabels, labels[i], i + 1);

                settings.Append(ref BtcFieldLabels);

                labels = settings.GetLabels(docket);

                int DocFieldCount = labels.Count;
                byte[] DocFieldLabels = new byte[0];
                for (int i = 0; i < labels.Count; i++)
                    settings.Append(ref DocFieldLabels, labels[i], i + 1);

                settings.Append(ref DocFieldLabels);

                labels = settings.GetLabels(field);

                int FldFieldCount = labels.Count;
                byte[] FldFieldLabels = new byte[0];
                for (int i = 0; i < labels.Count; i++)
                    settings.Append(ref FldFieldLabels, labels[i], i + 1);

                settings.Append(ref FldFieldLabels);

                var root = settings.Filepath.Evaluate(variables) as string;

                // Dates are written as yyyy:MM:dd with colons and times as HH:mm:ss; the creation
                // values come from the batch, the start values from the local clock.
                var createdDate = batch.Creation.ToString("yyyy:MM:dd");
                var createdTime = batch.Creation.ToString("HH:mm:ss");
                var startDate = DateTime.Now.ToString("yyyy:MM:dd");
                var startTime = DateTime.Now.ToString("HH:mm:ss");

                var message = new OMSTARTBTC()
                {
                    StructSignature = 1328558455,
                    StructVersion = 1,
                    StructureMode = 123,
                    Repaired = 456,
                    SrcRoot = settings.GetBytes(settings.Path),
                    DstRoot = settings.GetBytes(root),
                    MultiUserPath = settings.GetBytes(settings.Path),
                    ProgIni = settings.GetBytes(settings.ProgIni),
                    AppIni = settings.GetBytes(settings.AppIni),
                    AppName = settings.GetBytes(SystemVariables.ProjectName),
                    AppCache = settings.GetBytes(settings.Path),
                    BtcShort = settings.GetBytes(batch.Name),
                    CreationDate = settings.GetBytes(createdDate),
                    CreationTime = settings.GetBytes(createdTime),
                    ProcessStartDate = settings.GetBytes(startDate),
                    ProcessStartTime = settings.GetBytes(startTime),
                    UserName = settings.GetBytes(SystemVariables.UserName),
                    StationName = settings.GetBytes(SystemVariables.StationName),
                    StationID = SystemVariables.StationId,
                    CtrDocs = 0,
                    CtrDocsFirst = 0,
                    CtrDocsLast = 0,
                    CtrFronts = 0,
                    CtrFrontsBlank = 0,
                    CtrFrontsRescanned = 0,
                    CtrFrontsDeleted = 0,
                    CtrRears = 0,
                    CtrRearsBlank = 0,
                    CtrRearsRescanned = 0,
                    CtrRearsDeleted = 0,
                    BtcFieldCount = BtcFieldCount,
                    BtcFieldLabels = settings.GetBytes(BtcFieldLabels),
                    DocFieldCount = DocFieldCount,
                    DocFieldLabels = settings.GetBytes(DocFieldLabels),
                    Index = settings.GetBytes(mbtcdata),
                    Quiet = 123,
                };

                // A false result from Process ends the run: the exception reaches Run's catch,
                // which cancels the context.
                if (!settings.Process(OUTPUTMESSAGE.OM_STARTBTC, message))
                    throw new UserException("Error during OM_STARTBTC");
            }

            private void StartDocument()
            {
                _state = 2;

                _docCount++;
                _docNumber++;

                var settings = Settings as ConnectorBOFSettings;
                if (settings == null)
                    return;

                var docket = Stream.Global.Page.Node.GetItemWithFields()?.Parent.GetItemWithFields();
                if (docket == null)
                    return;

                _index = settings.GetValues(docket);

                byte[] mdktdata = new byte[0];
                for (int i = 0; i < _index.Count; i++)
                    settings.Append(ref mdktdata, _index[i], i + 1);

                settings.Append(ref mdktdata);

                var message = new OMSTARTDOC()
                {
                    StructSignature = 1328558969,
                    StructVersion = 1,
                    DocNumber = _docNumber,
                    DocName = settings.GetBytes(docket.Name),
                    Index = settings.GetBytes(mdktdata)
                };

                if (!settings.Process(OUTPUTMESSAGE.OM_STARTDOC, message))
                    throw new UserException("Error during OM_STARTDOC");
            }


            /// <summary>
            /// Rewrites a TIFF with LibTiff.Net page by page, each directory copied as tags plus a
            /// single strip. It returns false when the source cannot be opened or is tiled, and the
            /// caller then keeps the unconverted copy; an existing target is deleted first.
            /// </summary>
            private static bool Copy(string source, string target)
            {
                if (File.Exists(target))
                    File.Delete(target);

                using (Tiff image = Tiff.Open(source, "r"))
                {
                    if (image == null)
                    {
                        Console.WriteLine("Could not open incoming image");
                        return false;
                    }

                    if (image.IsTiled())
                    {
                        Console.WriteLine("Could not process tiled image");
                        return false;
                    }

                    using (Tiff output = Tiff.Open(target, "w"))
                    {
                        // Each directory is one page of a multi-page TIFF; it is selected before
                        // its tags and strips are copied and then finished on the output with
                        // WriteDirectory.
                        int dircount = image.NumberOfDirectories();
                        for (short i = 0; i < dircount; i++)
                        {
                            image.SetDirectory(i);
                            copyTags(image, output);
                            copyStrips(image, output);
                            output.WriteDirectory();
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Copies every tag the input has in the current directory except ORIENTATION, then
            /// makes the whole image a single strip.
            /// </summary>
            private static void copyTags(Tiff input, Tiff output)
            {
                const ushort TIFFTAG_JBIG_PAGE_HEIGHT = 35333;

                // Tries every tag number from 0 to 65534; GetField returns null for absent tags,
                // and those are passed over.
                for (ushort tag = 0; tag < 65535; tag++)
                {
                    if ((TiffTag)tag == TiffTag.ORIENTATION)
                        continue;

                    FieldValue[] fieldValue = input.GetField((TiffTag)tag);
                    if (fieldValue == null)
                        continue;

                    output.GetTagMethods().SetField(output, (TiffTag)tag, fieldValue);
                }

                // ROWSPERSTRIP equal to the image height makes one strip hold every row, which
                // matches copyStrips writing all data as strip 0.
                int height = input.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                output.SetField(TiffTag.ROWSPERSTRIP, new object[] { height });


                // Is the source image 1-bit bilevel?
                if (input.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt() == 1)
                {
                    // Does it have the right tags
                    if (!input.IsTagPresent((TiffTag)TIFFTAG_JBIG_PAGE_HEIGHT))
                    {
                        // Insert page count and height tags
                        FieldValue[] pageNumber = input.GetField(TiffTag.PAGENUMBER);
                        if (pageNumber != null)
                            output.SetField(TiffTag.PAGENUMBER, new object[] { pageNumber[0].ToInt(), pageNumber[1].ToInt() });
                        output.SetField((TiffTag)TIFFTAG_JBIG_PAGE_HEIGHT, new object[] { input.GetField(TiffTag.IMAGELENGTH)[0].ToInt() });
                    }
                }
            }

            /// <summary>
            /// Joins all strips of the current directory into one buffer and writes them as a
            /// single strip. Compression 1 means none in TIFF, so uncompressed images, and those
            /// with no compression tag, are copied raw, while others are read decoded and written
            /// encoded. Example: three strips of 8192 bytes give a 24576-byte buffer.
            /// </summary>
            private static void copyStrips(Tiff input, Tiff output)
            {
                bool encoded = false;
                FieldValue[] fieldValue = input.GetField(TiffTag.COMPRESSION);
                if (fieldValue != null)
                    encoded = fieldValue[0].ToInt() != 1;

                int numberOfStrips = input.NumberOfStrips();

                int offset = 0;
                // The buffer holds numberOfStrips full-size strips, and each read may fill from
                // offset up to its end.
                byte[] buffer = new byte[numberOfStrips * input.StripSize()];

                for (int stripNumber = 0; stripNumber < numberOfStrips; stripNumber++)
                {
                    // The byte count read moves offset, so the next strip is placed directly after
                    // this one and offset ends as the total written.
                    int stripSize = readStrip(input, stripNumber, buffer, offset, encoded);
                    offset += stripSize;
                }

                writeStrip(output, buffer, offset, encoded);
            }

            private static int readStrip(Tiff image, int stripNumber, byte[] buffer, int offset,
                bool encoded)
            {
                if (encoded)
                    return image.ReadEncodedStrip(stripNumber, buffer, offset, buffer.Length - offset);

                return image.ReadRawStrip(stripNumber, buffer, offset, buffer.Length - offset);
            }

            private static void writeStrip(Tiff image, byte[] stripsData, int count, bool encoded)
            {
                if (encoded)
                    image.WriteEncodedStrip(0, stripsData, count);
                else
                    image.WriteRawStrip(0, stripsData, count);
            }

            /// <summary>
            /// Sends one OM_XFERPAGE for a page side: page1 is the bilevel image and page2 the
            /// grayscale or color one, either of which may be null. Both are first copied to
            /// temporary files, which are sent instead and deleted in End.
            /// </summary>
            private void TransferPage(string page1 = null, string page2 = null)
            {
                var settings = Settings as ConnectorBOFSettings;
                if(settings == null)
                    return;

                var field = _page.Node.GetItemWithFields();
                if(field == null)
                    return;

                if(_imprinter != null)
                {
                    // The imprinter text goes to IMPRINTER[0] when a bilevel image is present and
                    // to IMPRINTER[1] otherwise.
                    settings.SetInfo(string.Format("IMPRINTER[{0}]", string.IsNullOrEmpty(page1) ? 1 : 0), _imprinter);
                }

                if (!string.IsNullOrEmpty(page1))
                {
                    // The bilevel image is copied to a temporary .tif and then rewritten by Copy
                    // into a second one; page1 becomes the rewritten file, and is recorded for
                    // deletion, only if Copy succeeds.
                    var pathTemp = Path.Combine(IPSxCore.FileIO.GetTempPath(), Guid.NewGuid() + ".tif");

                    File.Copy(page1, pathTemp);

                    page1 = pathTemp;
                    files.Add(pathTemp);

                    var pathTemp_cut = Path.Combine(IPSxCore.FileIO.GetTempPath(), Guid.NewGuid() + ".tif");

                    if (Copy(page1, pathTemp_cut))
                    {
                        page1 = pathTemp_cut;
                        files.Add(page1);
                    }                    
                }
                if (!string.IsNullOrEmpty(page2))
                {
                    // The second image is copied to a temporary file with a .jpg extension,
                    // whatever its source format.
                    var pathTemp = Path.Combine(IPSxCore.FileIO.GetTempPath(), Guid.NewGuid() + ".jpg");

                    File.Copy(page2, pathTemp);

                    page2 = pathTemp;

                    files.Add(page2);
                }

                // _pagCount grows once per call, that is per page side, while _imgCount grows once
                // for each image sent.
                _pagCount++;

                if (!string.IsNullOrEmpty(page1))
                    _imgCount++;
                if (!string.IsNullOrEmpty(page2))
                    _imgCount++;

                // A front side starts a new page number and its rear reuses it; after a skip the
                // next side gets a new number even if it is a rear. Example: front, rear, skip,
                // rear gives 1, 1, 2.
                if (field.Node.IsFront || _hasBeenSkipped)
                {
                    _hasBeenSkipped = false;
                    _pagNumber++;
                }

                List<string> values = settings.GetValues(field);

                byte[] idxdata = new byte[0];
                for (int i = 0; i < values.Count; i++)
                    settings.Append(ref idxdata, values[i], i + 1);

                settings.Append(ref idxdata);

                var message = new OMXFERPAGE()
                {
                    StructSignature = 1328560197,
                    StructVersion = 1,
                    DocNumber = _docNumber,
                    PageNumber = _pagNumber,
                    Index = settings.GetBytes(idxdata),
                };
                // Image numbers run across the whole batch, with -1 for an empty slot: a first
                // side with both images gets 0 and 1, and a next side with only page2 gets -1 and
                // 2.
                message.ImgNumber = new int[2];
                message.ImgNumber[0] = string.IsNullOrEmpty(page1) ? -1 : _imgNumber++;
                message.ImgNumber[1] = string.IsNullOrEmpty(page2) ? -1 : _imgNumber++;
                message.ImgInfo = new IntPtr[2];
                // The # placeholders print the page number without padding, so page 3 on a front
                // gives 3F0000.----!-- for the first slot and 3F1000.----!-- for the second.
                string imgInfo1 = string.Format("{0:##########}{1}0000.----!--", _pagNumber, field.Node.IsFront ? "F" : "R");
                string imgInfo2 = string.Format("{0:##########}{1}1000.----!--", _pagNumber, field.Node.IsFront ? "F" : "R");
                message.ImgInfo[0] = settings.GetBytes(string.IsNullOrEmpty(page1) ? "" : imgInfo1);
                message.ImgInfo[1] = settings.GetBytes(string.IsNullOrEmpty(page2) ? "" : imgInfo2);
                message.ImgName = new IntPtr[2];
                message.ImgName[0] = settings.GetBytes(string.IsNullOrEmpty(page1) ? "" : page1);
                message.ImgName[1] = settings.GetBytes(string.IsNullOrEmpty(page2) ? "" : page2);
                message.ImgMode = new int[2];
                message.ImgMode[0] = 1;
                message.ImgMode[1] = 1;

                if (!settings.Process(OUTPUTMESSAGE.OM_XFERPAGE, message))
                    throw new UserException("Error during OM_XFERPAGE");
            }

            /// <summary>
            /// Sends OM_ENDDOC only while a document is open and returns the state to 1, so the
            /// next Run starts a new document; in other states it does nothing.
            /// </summary>
            private void EndDocument()
            {
                if (_state != 2)
                    return;

                _state--;

                var settings = Settings as ConnectorBOFSettings;
                if (settings == null)
                    return;

                // Rebuilds the index block from the docket values read at StartDocument.
                byte[] mdktdata = new byte[0];
                for (int i = 0; i < _index.Count; i++)
                    settings.Append(ref mdktdata, _index[i], i + 1);

                settings.Append(ref mdktdata);

                var message = new OMENDDOC()
                {
                    StructSignature = 1328559426,
                    StructVersion = 1,
                    PagCount = _pagCount,
                    ImgCount = _imgCount,
                    Index = settings.GetBytes(mdktdata)
                };

                if (!settings.Process(OUTPUTMESSAGE.OM_ENDDOC, message))
                    throw new UserException("Error during EndDoc");
            }

            /// <summary>
            /// Sends OM_ENDBTC only in state 1, which End reaches after EndDocument, and returns
            /// the state to 0.
            /// </summary>
            private void EndBatch()
            {
                if (_state != 1)
                    return;

                _state--;

                var settings = Settings as ConnectorBOFSettings;
                if(settings == null)
                    return;

                var message = new OMENDBTC()
                {
                    StructSignature = 1328558712,
                    StructVersion = 1,
                    DocCount = _docCount,
                    PagCount = _pagCount,
                    ImgCount = _imgCount
                };

                if (!settings.Process(OUTPUTMESSAGE.OM_ENDBTC, message))
                    throw new UserException("Error during OM_ENDBTC");
            }

            /// <summary>
            /// Sends the held images as one page side, with the 24-bit image taking the second slot
            /// over the 8-bit one, then empties all slots; with nothing held, nothing is sent.
            /// </summary>
            private void TransferPages()
            {
                if (_pages[0] == null && _pages[1] == null && _pages[2] == null)
                    return;

                TransferPage(_pages[0], _pages[2] ?? _pages[1]);

                Array.Clear(_pages, 0, _pages.Length);
            }

            /// <summary>
            /// Images are held only when the stream has both a page and an image; a last image
            /// still closes the document even without them.
            /// </summary>
            private void Process(Plugin plugin)
            {
                if (Stream.Global.Page != null && Stream.Global.Image != null)
                {
                    // Depths other than 1, 8 and 24 keep type 0 and share the bilevel slot.
                    int type = 0;

                    switch (Stream.Global.Image.BitsPerPixel)
                    {
                        case 1: type = 0; break;
                        case 8: type = 1; break;
                        case 24: type = 2; break;
                    }

                    // An image of another page or side, or of a depth already held, first sends the
                    // images held, so the images of one page side go out together in one message.
                    if (_pages[type] != null || Stream.Global.Page != _page || Stream.Global.Rear != _rear)
                        TransferPages();

                    _page = Stream.Global.Page;
                    _rear = Stream.Global.Rear;
                    _pages[type] = Stream.Global.Image.PathOnDisk;

                    // The field name must match Imprinter exactly, with the same case.
                    var imprinter = Stream.Global.Page.Fields.FirstOrDefault(f => f.Name == "Imprinter");
                    if (imprinter != null)
                    {
                        _imprinter = imprinter.ValueAsString;
                    }
                }

                // Closes the document after its last image, its last page's images sent first, so
                // the next page starts a new document.
                if (Stream.IsLastImage())
                {
                    TransferPages();
                    EndDocument();
                }
            }

            /// <summary>
            /// Handles the current image: a skipped page only sends the images held before it, and
            /// otherwise the batch and document are opened as the state requires before the image
            /// is processed. Any failure cancels the context and is rethrown.
            /// </summary>
            public void Run(Plugin plugin)
            {
                if (_cancelled)
                    return;

                var settings = Settings as ConnectorBOFSettings;
                if (settings == null)
                    return;

                // A page is skipped when any of its child nodes is deleted or when the SkipPage
                // variable holds the string True.
                var skip = Stream.Global.Page.Node.Children.Any(node => node.IsDeleted);
                if(Stream.Global.Variables.ContainsKey("SkipPage"))
                    skip |= ((string)((Dictionary<string,object>)Stream.Global.Variables)["SkipPage"]).Equals("True");

                if(skip)
                {
                    // The images held for the page before it go out first, so the skip counts for
                    // the next page.
                    TransferPages();
                    _hasBeenSkipped = true;
                    return;
                }

                try
                {
                    // The two checks run one after the other, so the first Run goes from state 0
                    // through StartBatch and StartDocument to state 2 in a single call.
                    if (_state == 0)
                        StartBatch();

                    if (_state == 1)
                        StartDocument();

                    Process(plugin);
                }
                #region Catch
                catch (Exception ex)
                {
                    Stream.Global.ResetExport();
                    HandleException(plugin, ex);
                }
                #endregion
                finally
                {
                    // Collect runs after every Run that gets this far, whether or not it threw.
                    settings.Collect();
                }
            }

            /// <summary>
            /// Sends the held images, closes the open document and batch and calls AppClose; after
            /// a cancel it returns at once, so neither the closing messages nor the temporary file
            /// deletion happen.
            /// </summary>
            public void End(Plugin plugin)
            {
                if (_cancelled)
                    return;

                var settings = Settings as ConnectorBOFSettings;
                if (settings == null)
                    return;

                try
                {
                    TransferPages();

                    EndDocument();

                    EndBatch();

                    settings.AppClose();
                }
                #region Catch
                catch (Exception ex)
                {
                    Stream.Global.ResetExport();
                    HandleException(plugin, ex);
                }
                #endregion
                finally
                {
                    settings.Collect();
                }

                // cleanup temp files
                try
                {
                    // Delete errors are logged, not thrown, and the list is cleared afterwards.
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
                files.Clear();
            }

            /// <summary>
            /// Only sets the flag: held images are not sent, and later Run and End calls return at
            /// once.
            /// </summary>
            public void Abort(Plugin plugin)
            {
                _cancelled = true;
            }

            /// <summary>
            /// Marks the context cancelled, then rethrows to the host.
            /// </summary>
            private void HandleException(Plugin plugin, Exception ex)
            {
                _cancelled = true;

                throw ex;
            }
        }
    }

    /// <summary>
    /// Interaction logic for ConnectorBOFControl.xaml
    /// </summary>
    public partial class ConnectorBOFControl : WizardPageControl
    {
        /// <summary>
        /// False while the constructor restores the selection, so that step does not call
        /// Settings.Reset; it turns true once the first selection is made.
        /// </summary>
        private bool _initialize = false;

        public ConnectorBOFSettings Settings { get; set; }

        public List<string> folders = new List<string>();

        public ConnectorBOFControl(ConnectorBOFSettings settings)
        {
            Settings = settings;
            DataContext = Settings;

            InitializeComponent();

            CommandBindings.Add(new System.Windows.Input.CommandBinding(Commands.FormatSettings.Command, EditFormat));

            // Format choices are subfolders of the project's Plugins folder whose names start with
            // mcxxo in any case; a missing or unreadable folder is ignored and leaves the list
            // empty.
            var pluginsDir = Path.Combine(SystemVariables.ProjectDirectory, "Plugins");

            try
            {
                var fldrs = new List<string>(Directory.EnumerateDirectories(pluginsDir));
                foreach (string fldr in fldrs)
                {
                    var f = Path.GetFileName(fldr);

                    if (!string.IsNullOrEmpty(f) && f.StartsWith("mcxxo", StringComparison.InvariantCultureIgnoreCase))
                        folders.Add(f);
                }
            }
            catch (Exception)
            {
            }

            _initialize = false;

            // The saved Target is selected if it is among the folders; otherwise the first folder
            // is chosen when there is one.
            cbxFormat.ItemsSource = folders;
            if (!string.IsNullOrEmpty(settings.Target))
            {
                cbxFormat.SelectedItem = settings.Target;
            }

            if(cbxFormat.SelectedIndex == -1 && folders.Count > 0)
            {
                cbxFormat.SelectedIndex = 0;
            }

            _initialize = true;

            UpdateControl();
        }

        /// <summary>
        /// Stores the chosen folder as Target; after construction a change also resets the
        /// settings, and the format button is refreshed.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Settings.Target = cbxFormat.SelectedItem as string;

            if (_initialize)
                Settings.Reset();

            UpdateControl();
        }

        private void UpdateControl()
        {
            // The format button is enabled only when Settings.Path names an existing directory.
            btnFormat.IsEnabled = Settings != null && Directory.Exists(Settings.Path);
        }

        /// <summary>
        /// Opens the application, runs its setup and closes it again, in that order.
        /// </summary>
        private void EditFormat(object sender, RoutedEventArgs e)
        {
            Settings.AppOpen();

            Settings.AppSetup();

            Settings.AppClose();
        }

        /// <summary>
        /// The page never offers a next step; IsValid accepts it once a format folder is chosen.
        /// </summary>
        public override bool CanNext()
        {
            return false;
        }

        public override bool IsValid()
        {
            return !string.IsNullOrEmpty(Settings.Target);
        }

    }
}
