/*
 * Prints image nodes through WPF and the Windows print system, keeping one saved print ticket per
 * printer. A caller picks the printer and options, calls StartProcess to start an STA worker
 * thread, and then feeds nodes with EnQueue. The worker takes nodes with DeQueue: a folder,
 * document or divider node starts a new FixedDocument, each image node adds one fixed page, and a
 * null node triggers the optional settings dialog, the preview and an XPS print job. Images are
 * copied into a per-run temporary folder when queued, and pages are built from those copies. The
 * node queue is shared between threads under one lock, and page objects are built on the UI thread
 * whenever a preview will be shown.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Printing;
using System.Printing.Interop;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

using IPSxCore;
using IPSxCore.Exceptions;
using IPSxCore.Extensions;

using RenvaVel;

using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// OutputPrinterSettings class
    /// </summary>
    public class OutputPrinterSettings : Settings
    {
        /// <summary>
        /// Native DEVMODE dialog entry point used by OpenDocumentProperties. Called once with a
        /// zero mode to get the buffer size, and again with the printer handle to show the driver's
        /// own settings dialog.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);
        /// <summary>
        /// Supplies the printer handle that the second DocumentProperties call needs; ClosePrinter
        /// releases it.
        /// </summary>
        [DllImport("winspool.drv")]
        static extern int OpenPrinter(string pPrinterName, out IntPtr hPrinter, IntPtr pDefault);
        [DllImport("winspool.drv")]
        static extern int ClosePrinter(IntPtr phPrinter);

        #region Constructor
        //
        // Constructor
        //
        internal OutputPrinterSettings()
            : base(OutputPrinterFactory.Instance)
        {
            // Enumerates the print queues at construction. If PrinterName is still empty, this
            // also picks the first queue found.
            Initialize();
        }
        #endregion
        #region Helper functions

        /// <summary>
        /// Bit mask of colour kinds that BuildPageContent lets through: bit 1 true colour, bit 2
        /// bitonal, bit 4 grayscale. The default of 7 allows all three, and SetOption("filter")
        /// replaces it.
        /// </summary>
        public int Filter
        {
            get { return _filter; }
        }

        //
        // Initialize
        //  Get the print queues list
        //
        private bool Initialize()
        {
            try
            {
                // Clearing first lets a repeat call rebuild the list without duplicate names.
                printerList.Clear();
                printServerMT = new LocalPrintServer();
                // Both local and connected (network) queues are listed, and the same flags are
                // used at every later enumeration so the lists match.
                var flags = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
                var localPrintQueues = printServerMT.GetPrintQueues(flags);

                // Get the name of the first available printer
                if (string.IsNullOrWhiteSpace(this.PrinterName) && localPrintQueues.Any())
                    this.PrinterName = localPrintQueues.First().Name;
                // PrinterList is what Validate checks names against, so a printer missing here
                // fails validation.
                foreach (var localPrintQueue in localPrintQueues)
                    printerList.Add(localPrintQueue.Name);
                return true;
            }
            catch
            {
                // A null server marks initialization as failed. SetDefaultPrinter and
                // ShowPrinterSettings see the null and try Initialize again before going on.
                printServerMT = null;
            }
            return false;
        }

        //
        // PrintScaling
        //  property indicating which size scaling to use
        //  1=fit to printer printable region
        //  2=fit to default DPI
        //
        private PrintScaling _printScaling;
        public PrintScaling PrintScaling
        {
            get { return _printScaling; }
            set
            {
                // Each change re-lays out every existing preview page with the new scaling through
                // UpdateSourcePreview.
                _printScaling = value;
                OnPropertyChanged("PrintScaling");
                // Both names are raised because the integer form is derived from the same field,
                // which lets UI bound to either form refresh.
                OnPropertyChanged("PrintScalingAsInteger");
                UpdateSourcePreview();
            }
        }

        //
        // PrintScalingAsInteger
        //
        public int PrintScalingAsInteger
        {
            get { return (int)_printScaling; }
            // Any integer is cast without a range check. Values outside the named members reach
            // the default branch of UpdateImage and print at the bitmap's own size.
            set { PrintScaling = (PrintScaling)value; }
        }

        //
        // SetDefaultPrinter
        //
        public void SetDefaultPrinter()
        {
            // Retries enumeration when the constructor's Initialize failed; if it fails again the
            // name stays unchanged.
            if (printServerMT == null)
            {
                if (!Initialize()) return;
            }

            // Goes through the PrinterName setter, so the default printer's saved ticket is loaded
            // and the preview is refreshed.
            PrinterName = printServerMT.DefaultPrintQueue.Name;
        }

        //
        // Dispose
        //
        public override void Dispose()
        {
            // The server is null when Initialize failed, so there is nothing to release.
            if (printServerMT == null) return;

            printServerMT.Dispose();
        }

        private bool isReady = true;
        public bool IsReady
        {
            get { return isReady; }
            set
            {
                if (isReady == value) return;
                isReady = value;
                // Makes WPF re-query CanExecute on commands, so controls bound to IsReady enable
                // or disable at once.
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                OnPropertyChanged("IsReady");
            }
        }

        private int _imageWidth;
        public int ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                if (_imageWidth == value) return;
                _imageWidth = value;
                OnPropertyChanged("Width");
            }
        }

        private int _imageHeight;
        public int ImageHeight
        {
            get { return _imageHeight; }
            set
            {
                if (_imageHeight == value) return;
                _imageHeight = value;
                OnPropertyChanged("Height");
            }
        }

        //
        // ShowPrinterSettings
        //
        public void ShowPrinterSettings(System.Windows.DependencyObject parent)
        {
            if (printServerMT == null)
            {
                if (!Initialize()) return;
            }

            // Reloads the ticket from the saved file or from the queue before the dialog opens, so
            // the dialog starts from the stored per-printer settings.
            LoadPrinterSettings(printServerMT);
            if (printTicket != null)
            {
                // Pushes the current CopyCount into the ticket so the driver dialog shows it.
                printTicket.CopyCount = CopyCount;
            }

            // Only an accepted dialog is written to the per-printer file; a cancelled one leaves
            // the saved ticket as it was.
            if (OpenDocumentProperties(parent))
            {
                SavePrinterSettings();
            }

            if (printTicket != null)
            {
                // Reads the copy count back from the ticket, which the dialog may have changed. A
                // ticket without a count gives 1.
                CopyCount = printTicket.CopyCount ?? 1;
            }

            // The dialog may have changed paper or resolution, so the preview pages are resized.
            UpdateSourcePreview();
        }

        //
        // EnQueue (the node's image, or the copy of it handed on in its place)
        //
        public void EnQueue(Node node, Image handed = null)
        {
            // The same lock guards nodeQueue for DeQueue and Peek on the print thread.
            lock (_locker)
            {
                if (node != null)
                {
                    // An image passed in replaces the node's own item as the file source. The
                    // temporary copy is still named by the node item's Guid, because
                    // BuildPageContent looks it up by that name.
                    var image = handed ?? node.Item as Image;
                    if (image != null)
                    {
                        string pathOnDisk = image.PathOnDisk;
                        // Copies the file now, while the source still exists, so the print thread
                        // can load it later from _tempDir. A missing source is skipped, and
                        // BuildPageContent then gives no page for that node.
                        if (File.Exists(pathOnDisk))
                        {
                            File.Copy(pathOnDisk, Path.Combine(_tempDir, node.Item.Guid.ToString()));
                        }
                    }
                }
                // Null nodes are queued as well. ProcessPrinting treats a null as "print what has
                // been collected".
                nodeQueue.Enqueue(node);
                // Wakes one thread blocked in DeQueue or Peek.
                Monitor.Pulse(_locker);
            }
        }

        //
        // DeQueue
        //
        public Node DeQueue()
        {
            lock (_locker)
            {
                // Blocks until EnQueue adds something. The loop re-checks the count after each
                // wake-up, because Wait can return without an item being available.
                while (nodeQueue.Count == 0)
                    Monitor.Wait(_locker);

                return (Node)nodeQueue.Dequeue();
            }
        }

        //
        // Peek
        //
        public Node Peek()
        {
            lock (_locker)
            {
                // Waits the same way as DeQueue but leaves the node in the queue.
                while (nodeQueue.Count == 0)
                    Monitor.Wait(_locker);

                return (Node)nodeQueue.Peek();
            }
        }

        public override bool Validate(bool interactive, out string message)
        {
            // The message is always empty; only the boolean and IsValid report the result.
            message = string.Empty;
            // The name must appear in PrinterList as enumerated. StringCollection.Contains
            // compares case-sensitively, while the PrinterName setter and queue lookups ignore
            // case.
            bool valid = !string.IsNullOrWhiteSpace(PrinterName) && printerList.Contains(PrinterName);
            IsValid = valid;
            return valid;
        }

        public void Setup(PrintServer printServer, bool forceLoad = false)
        {
            // Keeps the ticket already in memory unless none is loaded yet or forceLoad asks for a
            // reload.
            if (printTicket == null || forceLoad)
            {
                LoadPrinterSettings(printServer);
            }

            var flags = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
            // Queue names are compared without regard to case, the same way as in GetPrintQueue.
            PrintQueue printQueue = GetPrintQueues(flags).FirstOrDefault(q => q.Name.Equals(PrinterName, StringComparison.InvariantCultureIgnoreCase));
            if (printQueue == null)
            {
                // With a UI dispatcher set, the error is raised on the UI thread; without one it
                // is thrown here. Either way the method stops before the dialog is set up.
                handleError(Babl.GetString("PrintQueueError"));
                return;
            }

            if (printDialog == null)
            {
                printDialog = new System.Windows.Controls.PrintDialog();
            }

            // The dialog's own ticket serves as the base, and the stored per-printer ticket is
            // merged over it and validated against what the queue supports.
            PrintTicket printTicketDefault = printDialog.PrintTicket;
            ValidationResult valRes = printQueue.MergeAndValidatePrintTicket(printTicketDefault, printTicket);
            printDialog.PrintQueue = printQueue;
            // From here on the dialog holds the validated ticket. Later printing and the
            // printable-area values come from it, not from the raw printTicket.
            printDialog.PrintTicket = valRes.ValidatedPrintTicket;

            printDialog.PrintQueue.Commit();

            try
            {
                // Called only to see whether the driver can report capabilities; a failure is
                // reported and Setup stops without updating printSize.
                printQueue.GetPrintCapabilities();
            }
            catch (Exception ex)
            {
                handleError(ex.Message, ex);
                return;
            }

            // The printable area and resolution feed the page size in BuildPageContent and
            // UpdateSourcePreview, and the DPI-based scaling in UpdateImage.
            printSize = new System.Windows.Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
            printRes = printDialog.PrintTicket.PageResolution;
            // Set after the sizes are read, so this only affects the job that is printed.
            printDialog.PrintTicket.PageBorderless = PageBorderless.Borderless;
        }

        private PrintQueueCollection GetPrintQueues(EnumeratedPrintQueueTypes[] flags)
        {
            try
            {
                // A failed enumeration, for example on a stale server object, is swallowed here so
                // the server can be rebuilt once below.
                return printServerMT.GetPrintQueues(flags);
            }
            catch
            {
                
            }

            // Rebuilds printServerMT and retries once. If that enumeration also fails, the
            // exception goes to the caller.
            Initialize();
            return printServerMT.GetPrintQueues(flags);
        }

        private bool OpenDocumentProperties(System.Windows.DependencyObject parent)
        {
            // Set only inside the try; every path that leaves the try without setting it throws a
            // UserException instead.
            bool retVal;

            PrintTicketConverter converter = null;
            IntPtr hwnd;
            if (parent != null)
            {
                // The dialog is owned by the window that contains the given element. With no
                // element it uses appWindowHandle, which the host must have set.
                hwnd = new System.Windows.Interop.WindowInteropHelper(System.Windows.Window.GetWindow(parent)).Handle;
            }
            else
            {
                hwnd = appWindowHandle;
            }

            if (string.IsNullOrWhiteSpace(this.PrinterName))
            {
                throw new UserException(Babl.GetString("NoPrinterSelected"));
            }

            var flags = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
            PrintQueueCollection queues = GetPrintQueues(flags);
            PrintQueue printQueue = GetPrintQueue(queues);
            // With no ticket loaded yet, the queue's user ticket is the starting point for the
            // dialog.
            if (printTicket == null)
            {
                printTicket = printQueue.UserPrintTicket;
            }
            try
            {
                // Converts between the managed PrintTicket and the driver's DEVMODE bytes for this
                // queue.
                converter = new PrintTicketConverter(printQueue.FullName, printQueue.ClientPrintSchemaVersion);

                IntPtr pDevMode;
                // The DEVMODE byte array is pinned so its address stays fixed while native code
                // reads it as the input buffer.
                GCHandle hDevMode = GCHandle.Alloc(converter.ConvertPrintTicketToDevMode(printTicket, BaseDevModeType.UserDefault), GCHandleType.Pinned);
                IntPtr hDevModeMem = hDevMode.AddrOfPinnedObject();

                const int DM_OUT_BUFFER = 14;

                // With no output buffer and a zero mode, DocumentProperties returns the number of
                // bytes a DEVMODE for this printer needs. That size is used both for the output
                // buffer and for the copy below.
                int sizeNeeded = DocumentProperties(hwnd, IntPtr.Zero, printQueue.FullName, IntPtr.Zero, hDevModeMem, 0);
                IntPtr pDevModeOutput = Marshal.AllocHGlobal(sizeNeeded);
                OpenPrinter(PrinterName, out pDevMode, IntPtr.Zero);
                // Shows the driver dialog, starting from the pinned input DEVMODE and writing the
                // edited one into pDevModeOutput.
                int result = DocumentProperties(hwnd, pDevMode, printQueue.FullName, pDevModeOutput, hDevModeMem, DM_OUT_BUFFER);
                int errorSize = Marshal.GetLastWin32Error();
                // Only a return of 1 counts as acceptance; any other value leaves printTicket
                // unchanged.
                retVal = (result == 1);
                ClosePrinter(pDevMode);

                if (retVal)
                {
                    byte[] returnedDevMode = new byte[sizeNeeded];
                    Marshal.Copy(pDevModeOutput, returnedDevMode, 0, returnedDevMode.Length);
                    // The accepted DEVMODE is turned back into a job-scope ticket, which replaces
                    // the current one.
                    printTicket = converter.ConvertDevModeToPrintTicket(returnedDevMode, PrintTicketScope.JobScope);
                }

                hDevMode.Free();
                Marshal.FreeHGlobal(pDevModeOutput);
            }
            catch (Exception ex)
            {
                // Any failure, including native or conversion errors, reaches the caller as a
                // UserException with the localized queue error and the original exception inside.
                throw new UserException(Babl.GetString("PrintQueueError"), ex);
            }
            finally
            {
                if (converter != null)
                {
                    converter.Dispose();
                }

                // Disposes the queue from GetPrintQueue, which was enumerated just for this call.
                if (printQueue != null)
                {
                    printQueue.Dispose();
                }
            }

            return retVal;
        }

        //
        // ValidPrinterName
        //
        private string ValidPrinterName(string printerName)
        {
            // Collects every character Windows forbids in file names or paths, so the printer name
            // can be used as a file name in the data folder.
            string specialChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            for (int i = 0; i < specialChars.Length; i++)
            {
                char c = specialChars[i];
                // Strips each forbidden character. For example, a network printer "\\server\Laser"
                // becomes "serverLaser". Two printer names that differ only in stripped characters
                // therefore share one settings file.
                printerName = printerName.Replace(c.ToString(), "");
            }
            return printerName;
        }

        //
        // SavePrinterSettings
        //
        private void SavePrinterSettings()
        {
            if (string.IsNullOrEmpty(PrinterName)) return;

            // FileMode.Create overwrites the earlier file for this printer. LoadPrinterSettings
            // reads the same path back.
            using (Stream oStream = new FileStream(Path.Combine(SystemVariables.GetDataDir(), ValidPrinterName(PrinterName)), FileMode.Create, FileAccess.Write))
            {
                printTicket.SaveTo(oStream);
            }
        }

        //
        // LoadPrinterSettings
        //
        private void LoadPrinterSettings(PrintServer printServer)
        {
            PrintQueueCollection queues = null;
            PrintQueue printQueue = null;

            if (string.IsNullOrEmpty(PrinterName)) return;

            string fileName = Path.Combine(SystemVariables.GetDataDir(), ValidPrinterName(PrinterName));
            // A saved ticket takes priority; the queue's user ticket is used only when this
            // printer has never been saved.
            if (File.Exists(fileName))
            {
                using (Stream oStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    this.printTicket = new PrintTicket(oStream);
                }
            }
            else
            {
                try
                {
                    var flags = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
                    queues = GetPrintQueues(flags);
                    printQueue = GetPrintQueue(queues);
                    printTicket = printQueue.UserPrintTicket;
                }
                finally
                {
                    // Both the collection and the queue are disposed even when GetPrintQueue
                    // throws because no queue matches.
                    if (queues != null)
                        queues.Dispose();
                    if (printQueue != null)
                        printQueue.Dispose();
                }
            }
            // Forced on every load, whether the ticket came from a file or the queue, so pages are
            // laid out borderless at 100% scale.
            printTicket.PageBorderless = PageBorderless.Borderless;
            printTicket.PageScalingFactor = 100;
        }

        private PrintQueue GetPrintQueue(PrintQueueCollection printQueues)
        {
            // Looks for the selected printer, ignoring case.
            PrintQueue printQueue = printQueues.FirstOrDefault(q => q.Name.Equals(PrinterName, StringComparison.InvariantCultureIgnoreCase));
            if (printQueue == null)
            {
                // When the selected printer is gone, SetDefaultPrinter switches PrinterName to the
                // default queue through its setter, and the search runs again with the new name.
                SetDefaultPrinter();
                printQueue = printQueues.FirstOrDefault(q => q.Name.Equals(PrinterName, StringComparison.InvariantCultureIgnoreCase));
            }

            if (printQueue == null)
            {
                // Reached when even the default printer is not in this collection.
                throw new UserException(Babl.GetString("PrintQueueError"));
            }
            return printQueue;
        }

        private void UpdateImage(System.Windows.Controls.Image uiImage)
        {
            if (uiImage == null) return;
            // Only BitmapImage sources are supported; pages built by BuildPageContent always use
            // one.
            var bi = (System.Windows.Media.Imaging.BitmapImage)uiImage.Source;
            if (bi == null) return;

            // Width and Height of a BitmapImage are in device-independent units (1/96 inch), not
            // pixels.
            double imgW = bi.Width;
            double imgH = bi.Height;
            double imgDpiX = bi.DpiX;
            double imgDpiY = bi.DpiY;

            // Centring keeps any slack from the scaling inside the page grid evenly split.
            uiImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            uiImage.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            switch (PrintScaling)
            {
                case IPSxCore.PrintScaling.fitPrinter:
                    // Compares aspect ratios by cross-multiplying. For example, a 1000×2000 image
                    // on a 800×1000 printable area gives 2000·800 = 1,600,000 > 1000·1000 =
                    // 1,000,000, so height limits. The result is height 1000 and width
                    // 1000·1000/2000 = 500, minus 2·bleedSize on each.
                    if (imgH * printSize.Width > imgW * printSize.Height)
                    {
                        uiImage.Height = printSize.Height - 2 * bleedSize;
                        uiImage.Width = (printSize.Height * imgW / imgH) - 2 * bleedSize;
                    }
                    else
                    {
                        // The image is relatively wider than the page, so the width fills the
                        // printable area and the height follows the image's ratio.
                        uiImage.Width = printSize.Width - 2 * bleedSize;
                        uiImage.Height = (printSize.Width * imgH / imgW) - 2 * bleedSize;
                    }
                    break;
                case IPSxCore.PrintScaling.fitERLPI:
                    // Rescales by the ratio of the image's DPI to the printer's resolution. For
                    // example, width 960 at 300 DPI on a 600 DPI printer gives 960·300/600 = 480.
                    // The page resolution must have X and Y values, because .Value is read
                    // directly.
                    uiImage.Width = imgW * imgDpiX / printRes.X.Value;
                    uiImage.Height = imgH * imgDpiY / printRes.Y.Value;
                    break;
                default:
                    // Any other scaling value keeps the bitmap's own size.
                    uiImage.Width = imgW;
                    uiImage.Height = imgH;
                    break;
            }
        }

        private System.Windows.Documents.PageContent BuildPageContent(Node node)
        {
            // A null return means "no page"; AppendPage then adds nothing.
            if (node == null) return null;

            var image = node.Item as Image;
            if (image == null) return null;

            // Loads the temporary copy made by EnQueue, not the original file.
            string pathOnDisk = Path.Combine(_tempDir, node.Item.Guid.ToString());
            if (!File.Exists(pathOnDisk))
            {
                return null;
            }


            // Each colour kind is dropped when its Filter bit is clear. For example, Filter = 5
            // keeps true colour (1) and grayscale (4) but skips bitonal pages, because 5 & 2 = 0.
            if (node.IsBitonal && (Filter & 2) == 0) return null;
            if (node.IsTrueColor && (Filter & 1) == 0) return null;
            if (node.IsGrayscale && (Filter & 4) == 0) return null;

            var bitmap = new System.Windows.Media.Imaging.BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri(pathOnDisk);
            // OnLoad reads the whole file during EndInit, so the temporary copy is not held open
            // and Cleanup can delete the folder later.
            bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bitmap.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;
            bitmap.EndInit();

            // bleedSize is applied as a margin here, and UpdateImage also subtracts it twice from
            // the fitted size.
            var uiImage = new System.Windows.Controls.Image
            {
                Source = bitmap,
                Margin = new System.Windows.Thickness(bleedSize)
            };

            var uiGrid = new System.Windows.Controls.Grid
            {
                Width = printSize.Width,
                Height = printSize.Height,
                Margin = new System.Windows.Thickness(0)
            };

            // UpdateImage needs the bitmap source set first, because it reads the bitmap's size
            // and DPI.
            UpdateImage(uiImage);
            uiGrid.Children.Add(uiImage);

            var uiFixedPage = new System.Windows.Documents.FixedPage
            {
                Width = printSize.Width,
                Height = printSize.Height,
                Margin = new System.Windows.Thickness(0)
            };
            // The FixedPage → Grid → Image nesting is relied on by UpdateSourcePreview, which
            // reaches the image through Children[0] casts.
            uiFixedPage.Children.Add(uiGrid);

            // Wrap page in PageContent and return
            var pageContent = new System.Windows.Documents.PageContent();
            ((System.Windows.Markup.IAddChild)pageContent).AddChild(uiFixedPage);
            // Forces layout now so the page is measured at printSize before it is added to the
            // document.
            pageContent.UpdateLayout();

            return pageContent;
        }

        private void UpdateSourcePreview()
        {
            // Nothing to redo until pages exist, for example when a setting changes before
            // printing starts.
            if (fixedDocument == null || fixedDocument.Pages.Count == 0) return;
            
            IsReady = false;
            // A local server is used for Setup here; the field of the same name is left alone.
            var printServerMT = new LocalPrintServer();
            // Setup refreshes printSize and printRes from the current printer and ticket before
            // the pages are resized.
            Setup(printServerMT);

            foreach (var uiPageContent in fixedDocument.Pages)
            {
                System.Windows.Documents.FixedPage uiFixedPage = uiPageContent.Child;
                System.Windows.Controls.Grid uiGrid = (System.Windows.Controls.Grid)uiFixedPage.Children[0];
                System.Windows.Controls.Image uiImage = (System.Windows.Controls.Image)uiGrid.Children[0];

                // Each page is re-fitted and resized in place, so a change of printer or scaling
                // shows without rebuilding pages from the images.
                UpdateImage(uiImage);
                uiGrid.Width = printSize.Width;
                uiGrid.Height = printSize.Height;
                uiFixedPage.Width = printSize.Width;
                uiFixedPage.Height = printSize.Height;
                uiPageContent.UpdateLayout();
            }

            fixedDocument.DocumentPaginator.PageSize = printSize;
            // Clearing first makes the Document setter raise its change event, because it skips
            // values equal to the current one.
            Document = null;
            Document = fixedDocument;
            IsReady = true;
        }

        //
        // CreateFixedDocument
        //  if useUI==false, 
        //      create the FixedDocument object and set the PageSize
        //  else
        //      execure method on UI thread
        private void CreateFixedDocument(bool useUi)
        {
            // WPF objects belong to the thread that creates them. When a preview will be shown,
            // the document is built on the UI thread so the preview there can use it.
            if (useUi)
            {
                uiDispatcher.Invoke(() =>
                {
                    CreateFixedDocument(false);
                });
                return;
            }

            // Replaces any earlier document; each folder, document or divider node starts a new
            // one.
            fixedDocument = new System.Windows.Documents.FixedDocument();
            fixedDocument.DocumentPaginator.PageSize = printSize;
        }

        //
        // AppendPage
        //  if useUI==false,
        //      append a PageContent to the FixedDocument
        //  else
        //      execute method on the UI thread
        private void AppendPage(bool useUi, Node node)
        {
            if (useUi)
            {
                uiDispatcher.Invoke(() =>
                {
                    AppendPage(false, node);
                });
                return;
            }


            // A document must exist before images are added; PrintDocument sets it to null after
            // each print, so images need a folder, document or divider node before them.
            if (fixedDocument == null)
            {
                throw new IPSxCore.Exceptions.UserException("\"" + documentName + "\" Document pagination failed");
            }

            var pageContent = BuildPageContent(node);
            // Nodes filtered out or missing their temporary file add no page.
            if (pageContent == null) return;

            fixedDocument.Pages.Add(pageContent);            
        }

        //
        // ProcessPrinting
        //  Called from seperate thread, so no calls to things that interact
        //  with the UI should be placed here.
        //  UI interactions should be passed to the uiDispatcher
        //
        public void ProcessPrinting(out Exception exception)
        {
            LocalPrintServer printServerMT = null;
            // Pages are built on the UI thread only when a preview will actually be shown.
            bool useUi = ShowPreview && (uiDispatcher != null);

            // StartProcess normally sets the folder already; this covers direct calls to
            // ProcessPrinting.
            if (string.IsNullOrEmpty(_tempDir))
                _tempDir = Path.Combine(SystemVariables.TempDir, DisplayName + "_" + System.Guid.NewGuid().ToString());
            if (!Directory.Exists(_tempDir))
            {
                Directory.CreateDirectory(_tempDir);
            }

            try
            {
                printServerMT = new LocalPrintServer();
                // Loads the ticket and printable area before any page is sized.
                Setup(printServerMT);

                // Marks that a print has just run with no new node since. A second null in a row
                // then ends the loop.
                bool retry = false;

                while (true)
                {
                    Node nodeToPrint = DeQueue();
                    // A null node is the "print now" signal. The first null prints the current
                    // document; a following null with no new node in between stops the thread.
                    if (nodeToPrint == null)
                    {
                        if (retry) break;
                        bool cancelled;
                        Print(out cancelled);
                        retry = true;
                        // A declined preview stops the whole run, so later queued nodes are not
                        // processed.
                        if (cancelled)
                            break;
                        continue;
                    }

                    if (nodeToPrint.IsFolderOrDocument || nodeToPrint.IsDivider)
                    {
                        // Starts a new document for this group. The document name recorded below
                        // becomes the job name and the preview title.
                        CreateFixedDocument(useUi);
                        IPSxCore.Document document = nodeToPrint.GetDocument()?.Item as IPSxCore.Document;
                        if (document != null)
                        {
                            documentName = document.Name;
                        }
                        retry = false;
                        continue;
                    }
                    else if (nodeToPrint.Item is Image)
                    {
                        // Adds the image page; filtered or missing images add nothing. Nodes of
                        // any other kind are skipped without resetting retry.
                        AppendPage(useUi, nodeToPrint);
                        retry = false;
                        continue;
                    }
                }

                // The temporary folder is deleted only when the loop ends normally; an exception
                // skips this step.
                Cleanup(useUi);
                exception = null;
            }
            catch (Exception e)
            {
                // Failures are handed back through the out parameter rather than thrown, so the
                // caller reads them from PrintException after the thread ends.
                exception = e;
                return;
            }
            finally
            {
                if (printServerMT != null)
                    printServerMT.Dispose();
            }
        }

        //
        // DisplayPreview
        //  This method should only be executed from the UI thread
        //  This method will show the FixedDocument to preview
        private bool DisplayPreview()
        {
            // The preview control binds to Document to show the pages.
            Document = fixedDocument;

            OutputPrinterPreview uiPreview = new OutputPrinterPreview(this);

            string title = Babl.GetString("Preview");
            if (!string.IsNullOrEmpty(documentName))
            {
                title = title + " - " + documentName;
            }

            ContentDialog inputDialog = new ContentDialog(
                uiPreview,
                title,
                System.Windows.Controls.ScrollBarVisibility.Auto,
                System.Windows.Controls.ScrollBarVisibility.Auto,
                false,
                true,
                true,
                false,
                null,
                true)
            {
                ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip,
                Width = 800d,
                Height = 640d
            };

            string label;
            // The default accept label is kept when no localized "Print" string is found.
            Babl.TryGetString("Print", out label);
            if (!string.IsNullOrEmpty(label))
            {
                inputDialog.SetAcceptLabel(label);
            }

            // ShowDialog returns a nullable bool; only an explicit true counts as a request to
            // print.
            return inputDialog.ShowDialog() == true;
        }

        //
        // PrintDocument
        //  This method should only be executed on the UI thread
        //  This method will call the PrintDocument method of the PrintDialog
        //  to initate the printing process
        private void PrintDocument(bool useUi, string documentName)
        {
            // Runs on the UI thread when the pages were built there, because they can only be used
            // on the thread that owns them.
            if (useUi)
            {
                uiDispatcher.Invoke(() =>
                {
                    PrintDocument(false, documentName);
                });
                return;
            }

            PrintServer printServerMT = null;

            try
            {
                printServerMT = new LocalPrintServer();
                // Re-runs Setup so printDialog holds the current queue and validated ticket for
                // this job.
                Setup(printServerMT);

                // GetTempFileName creates an empty file to reserve a unique name. Deleting it lets
                // XpsDocument create a new package at that path.
                var fixedDocPath = Path.GetTempFileName();
                File.Delete(fixedDocPath);

                xpsDocument = new System.Windows.Xps.Packaging.XpsDocument(fixedDocPath, FileAccess.ReadWrite);
                // The pages are first written into an XPS package, and the package's document
                // sequence is what is sent to the print dialog.
                System.Windows.Xps.Packaging.XpsDocument.CreateXpsDocumentWriter(xpsDocument).Write(fixedDocument.DocumentPaginator);
                printDialog.PrintDocument(xpsDocument.GetFixedDocumentSequence().DocumentPaginator, documentName);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (printServerMT != null)
                {
                    printServerMT.Dispose();
                }

                if (xpsDocument != null)
                {
                    xpsDocument.Close();
                }

                // Clearing the document means the next images need a new CreateFixedDocument
                // first, or AppendPage throws.
                fixedDocument = null;
            }
        }

        //
        // handleError
        //  if a uiDispatcher is set,
        //      Invoke exception handling on UI thread
        //  else
        //      throw exception
        private void handleError(string message, Exception e = null)
        {
            // When a UI dispatcher is set, the UserException is raised inside a Send-priority call
            // on the UI thread, so the UI thread's exception handling sees it. Without a
            // dispatcher it is thrown on the calling thread.
            if (uiDispatcher != null)
            {
                uiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                {
                    throw new UserException(message, e);
                }));
                return;
            }

            throw new UserException(message, e);
        }

        //
        // Print
        //  printing process.
        //  first show preview if selected and show printer settings
        //  then determines if user opts to print, if so, convert 
        //  the FixedDocument to an XpsDocument and send to the PrintDialog
        //  to initiate the print job.
        //  Must be excuted from seperate thread
        private void Print(out bool cancelled)
        {
            cancelled = false;
            bool useUi = ShowPreview && (uiDispatcher != null);
            // An empty document, for example when the filter dropped every image, is reported
            // instead of printed.
            if (fixedDocument == null || fixedDocument.Pages.Count == 0)
            {
                handleError(Babl.GetString("CannotPrintFile"));
                return;
            }

            if (ShowPrinterInfo && (uiDispatcher != null))
            {
                // The printer dialog runs on the thread that owns the pages with a null parent, so
                // OpenDocumentProperties falls back to appWindowHandle.
                if (useUi)
                    uiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<System.Windows.DependencyObject>(ShowPrinterSettings), null);
                else
                    ShowPrinterSettings(null);
            }

            try
            {
                bool doPrint = true;

                // Without a preview the job prints directly; with one, the answer from
                // DisplayPreview on the UI thread decides.
                if (useUi)
                {
                    doPrint = (bool)uiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Func<bool>(DisplayPreview));
                }

                if (doPrint)
                {
                    // Printer and scaling become user defaults only when isExporting is false. It
                    // starts true and changes only through SetOption("isexporting").
                    if (!isExporting)
                    {
                        UserSettings.Current.PrinterName = PrinterName;
                        UserSettings.Current.PrintScaling = PrintScaling;
                        UserSettings.Save();
                    }
                    PrintDocument(useUi, documentName);
                }
                else
                {
                    // Tells ProcessPrinting to stop its loop.
                    cancelled = true;
                }
            }
            catch (Exception ex)
            {
                handleError(ex.Message, ex);
            }
        }

        public Exception PrintException
        {
            get
            {
                // Returns null while the worker is still running, so callers see an error only
                // after the thread has ended.
                return printThread.IsAlive ? null : printException;
            }
        }

        public void StartProcess()
        {
            // Without a printer nothing is queued or started, and the error is reported through
            // handleError.
            if (string.IsNullOrEmpty(PrinterName))
            {
                handleError(Babl.GetString("NoPrinterSelected"));
                return;
            }

            // Drops nodes left from an earlier run so the new thread starts with an empty queue.
            nodeQueue.Clear();
            printException = null;
            // A new folder per run, named with a fresh Guid, keeps the image copies of separate
            // runs apart.
            _tempDir = Path.Combine(SystemVariables.TempDir, DisplayName + "_" + System.Guid.NewGuid().ToString());
            Directory.CreateDirectory(_tempDir);
            printThread = new Thread(() =>
            {
                ProcessPrinting(out printException);
            });
            printThread.Name = "Printing";
            // WPF elements and print dialogs need a single-threaded apartment, so the worker is
            // set to STA before Start.
            printThread.SetApartmentState(ApartmentState.STA);
            printThread.Start();
        }

        public override void Copy(Settings other)
        {
            var settings = (OutputPrinterSettings)other;

            base.Copy(settings);

            // Setting PrinterName runs its setter, which loads that printer's saved ticket and
            // refreshes the preview before the remaining values are applied.
            PrinterName = settings.PrinterName;
            CopyCount = settings.CopyCount;
            ShowPreview = settings.ShowPreview;
            PrintScaling = settings.PrintScaling;            
            
        }

        public override object Clone()
        {
            // The constructor enumerates print queues, so each clone does that work before
            // copying.
            var settings = new OutputPrinterSettings();
            settings.Copy(this);
            return settings;
        }

        //
        // Cleanup
        //  if useUi==false,
        //      delete the temporary image folder
        //  else
        //      execute method on the UI thread
        public void Cleanup(bool useUi)
        {
            if (useUi)
            {
                uiDispatcher.Invoke(() =>
                {
                    Cleanup(false);
                });
                return;
            }

            // Deletes the folder recursively, so the image copies made by EnQueue are removed.
            if (Directory.Exists(_tempDir))
            {
                Directory.Delete(_tempDir, true);
            }
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("printerName", PrinterName);
            // Writes the stored flags, not the ShowPreview or ShowPrinterInfo getters, so the
            // saved values do not depend on the visibility settings.
            xml.WriteAttributeString("showPreview", showPreview.ToString());
            xml.WriteAttributeString("showPrinterInfo", showPrinterInfo.ToString());
            xml.WriteAttributeString("copyCount", copyCount.ToString());
            xml.WriteAttributeString("printScaling", PrintScaling.ToString());
            // Saving the settings also writes the current ticket to the per-printer file in the
            // data folder.
            SavePrinterSettings();
        }

        public override bool SetOption(string name, string value)
        {
            bool boolValue;
            int intValue;
            // Option names are matched case-insensitively. Unknown names and values that fail to
            // parse are ignored, and the method still returns true.
            switch (name.ToLower())
            {
                case "filter":
                    if (!int.TryParse(value, out intValue)) break;
                    _filter = intValue;
                    break;
                case "printername":
                    PrinterName = value;
                    break;
                case "showpreview":
                    if (!bool.TryParse(value, out boolValue)) break;
                    ShowPreview = boolValue;
                    break;
                case "showprinterinfo":
                    if (!bool.TryParse(value, out boolValue)) break;
                    ShowPrinterInfo = boolValue;
                    break;
                case "copycount":
                    if (!int.TryParse(value, out intValue)) break;
                    CopyCount = intValue;
                    break;
                case "printscaling":
                    IPSxCore.PrintScaling scaleValue;
                    if (!Enum.TryParse<IPSxCore.PrintScaling>(value, out scaleValue)) break;
                    PrintScaling = scaleValue;
                    break;
                case "isexporting":
                    if (bool.TryParse(value, out boolValue))
                    {
                        isExporting = boolValue;
                    }
                    break;
            }
            return true;
        }

        private int _filter = 7;

        //
        // PrinterList
        //
        private StringCollection printerList = new StringCollection();
        public StringCollection PrinterList
        {
            get { return printerList; }
        }

        //
        // PrinterName
        //
        private string _printerName = string.Empty;
        public string PrinterName
        {
            get { return _printerName; }
            set
            {
                // A name that differs only in case counts as unchanged, so no reload or
                // notification happens.
                if (string.Equals(_printerName, value, StringComparison.InvariantCultureIgnoreCase)) return;
                _printerName = value;
                
                if (string.IsNullOrEmpty(_printerName))
                {
                    SetInvalid("NoPrinterSelected");
                }
                else
                {
                    SetValid();
                    // Loads the new printer's saved ticket, or its queue ticket when none is
                    // saved. If the printer is not found, GetPrintQueue may switch PrinterName to
                    // the default printer through this same setter.
                    LoadPrinterSettings(printServerMT);
                }

                UpdateSourcePreview();

                OnPropertyChanged("PrinterName");
                OnPropertyChanged("IsValid");
            }
        }

        //
        // PreviewVisibility
        //
        public System.Windows.Visibility PreviewVisibility { get; set; }

        //
        // ShowPreview
        //
        private bool showPreview = false;
        public bool ShowPreview
        {
            // Visibility defaults to Visible, so the stored flag alone decides until
            // PreviewVisibility is set to Hidden or Collapsed.
            get { return showPreview && (PreviewVisibility == System.Windows.Visibility.Visible); }
            set
            {
                if (showPreview == value) return;
                showPreview = value;
                OnPropertyChanged("ShowPreview");
            }
        }

        //
        // PrinterInfoVisibility
        //
        public System.Windows.Visibility PrinterInfoVisibility { get; set; }

        //
        // ShowPrinterInfo
        //
        private bool showPrinterInfo = false;
        public bool ShowPrinterInfo
        {
            // Works the same way as ShowPreview: the printer dialog is used only while
            // PrinterInfoVisibility is Visible.
            get { return showPrinterInfo && (PrinterInfoVisibility == System.Windows.Visibility.Visible); }
            set
            {
                if (showPrinterInfo == value) return;
                showPrinterInfo = value;
                OnPropertyChanged("ShowPrinterInfo");
            }
        }

        //
        // CopyCount
        //
        private int copyCount = 1;
        public int CopyCount
        {
            get { return copyCount; }
            set
            {
                // The value passes through Clamp with bounds 1 and 99 before the comparison. The
                // stored count and the ticket's count are therefore the clamped result, not the
                // raw input.
                int newValue = value.Clamp(1, 99);
                if (copyCount == newValue) return;
                copyCount = newValue;
                // Keeps the ticket in step with the property, so a later SavePrinterSettings
                // stores the same count.
                if (printTicket != null)
                {
                    printTicket.CopyCount = newValue;
                }
                OnPropertyChanged("CopyCount");
            }
        }

        /// <summary>
        /// Set by the host. When null, errors are thrown on the calling thread and no preview is
        /// shown.
        /// </summary>
        public System.Windows.Threading.Dispatcher uiDispatcher;
        private bool isExporting = true;

        private string documentName = string.Empty;
        public System.Printing.PrintTicket printTicket;
        /// <summary>
        /// Owned by the thread that created it, either the UI thread or the print thread depending
        /// on useUi. PrintDocument clears it after each job.
        /// </summary>
        private System.Windows.Documents.FixedDocument fixedDocument;
        private System.Windows.Xps.Packaging.XpsDocument xpsDocument;
        private Object document;
        public System.Windows.Controls.PrintDialog printDialog;
        private LocalPrintServer printServerMT;
        /// <summary>
        /// Printable area from the last Setup, used as the size of every page and of the paginator.
        /// </summary>
        private System.Windows.Size printSize;
        private PageResolution printRes;
        private int bleedSize = 0;

        /// <summary>
        /// Filled by EnQueue and emptied by DeQueue. Access must go through _locker, because a
        /// producer and the print thread share it.
        /// </summary>
        public Queue nodeQueue = new Queue();

        private Thread printThread;
        public IntPtr appWindowHandle;
        private Exception printException;
        /// <summary>
        /// Also serves as the Monitor object that wakes DeQueue and Peek.
        /// </summary>
        public readonly Object _locker = new Object();
        public PrintDocument printDocument = new PrintDocument();

        private string _tempDir;

        public object Document
        {
            // Any non-null value that does not implement IDocumentPaginatorSource makes this
            // getter throw an InvalidCastException.
            get { return (System.Windows.Documents.IDocumentPaginatorSource)document; }
            set
            {
                // Compares by reference, which is why UpdateSourcePreview sets null first to force
                // a change notification.
                if (document == value) return;
                document = value;
                OnPropertyChanged("Document");
            }
        }
        #endregion
    }
}
