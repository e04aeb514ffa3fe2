/*
 * Supplies four ControlData items that each tie a zoom button's image and text to a built-in
 * viewer command and its parameter. Each item is built lazily on first access and then cached.
 * Every getter follows the same double-checked pattern under one shared lock, so every later call
 * returns the same instance without taking the lock. Three items reuse DocumentViewer's fit
 * commands, and the actual-size item routes NavigationCommands.Zoom instead.
 */
using System.Windows.Controls;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// Document viewer commands.
    /// 
    /// </summary>
    public static class DocumentViewerCommands
    {
        /// <summary>
        /// One lock object guards all four fields, so first-time creation of different items by
        /// concurrent threads is serialized.
        /// </summary>
        private static readonly object _sync = new object();
        private static ControlData _zoomFitOnePage;
        private static ControlData _zoomFitTwoPage;
        private static ControlData _zoomFitToWidth;
        private static ControlData _zoomActualSize;

        /// <summary>
        /// Gets the zoom fit one page data.
        /// 
        /// </summary>
        /// <value>
        /// The zoom fit one page.
        /// </value>
        public static ControlData ZoomFitOnePage
        {
            get
            {
                // Fast path: once the field is set, it is returned with no locking at all.
                if (_zoomFitOnePage == null)
                {
                    lock (_sync)
                    {
                        // Checked again inside the lock because another thread may have built the
                        // item between the outer check and taking the lock. Without this check,
                        // two instances could be created and one would overwrite the other. The
                        // parameter "1" asks FitToMaxPagesAcrossCommand for one page across.
                        if (_zoomFitOnePage == null)
                            _zoomFitOnePage = new ControlData
                            {
                                Babel = "ZoomFitPage",
                                ImageName = "MetroFitPage2013Image",
                                Command = DocumentViewer.FitToMaxPagesAcrossCommand,
                                CommandParameter = "1"
                            };
                    }
                }
                return _zoomFitOnePage;
            }
        }

        /// <summary>
        /// Gets the zoom fit two page data.
        /// 
        /// </summary>
        /// <value>
        /// The zoom fit two page.
        /// </value>
        public static ControlData ZoomFitTwoPage
        {
            get
            {
                if (_zoomFitTwoPage == null)
                {
                    lock (_sync)
                    {
                        // Same pattern as the one-page item, but passing "2" so two pages fit
                        // across.
                        if (_zoomFitTwoPage == null)
                            _zoomFitTwoPage = new ControlData
                            {
                                Babel = "TwoPages",
                                ImageName = "MetroFitTwoPagesImage",
                                Command = DocumentViewer.FitToMaxPagesAcrossCommand,
                                CommandParameter = "2"
                            };
                    }
                }
                return _zoomFitTwoPage;
            }
        }

        /// <summary>
        /// Gets the zoom fit to width data.
        /// 
        /// </summary>
        /// <value>
        /// The zoom fit to width.
        /// </value>
        public static ControlData ZoomFitToWidth
        {
            get
            {
                if (_zoomFitToWidth == null)
                {
                    lock (_sync)
                    {
                        // Fit-to-width needs no parameter, so CommandParameter stays unset.
                        if (_zoomFitToWidth == null)
                            _zoomFitToWidth = new ControlData
                            {
                                Babel = "ZoomFitWidth",
                                ImageName = "MetroFitWidth2013Image",
                                Command = DocumentViewer.FitToWidthCommand
                            };
                    }
                }
                return _zoomFitToWidth;
            }
        }

        /// <summary>
        /// Gets the zoom actual size data.
        /// 
        /// </summary>
        /// <value>
        /// The zoom actual size.
        /// </value>
        public static ControlData ZoomActualSize
        {
            get
            {
                if (_zoomActualSize == null)
                {
                    lock (_sync)
                    {
                        // The tooltip string is looked up here, only once, and stays with the
                        // cached item for every later call. The string "100.0" is passed as the
                        // zoom value to NavigationCommands.Zoom.
                        if (_zoomActualSize == null)
                            _zoomActualSize = new ControlData
                            {
                                ToolTipDescription = Babl.GetString("ZoomActualSizeTip"),
                                ImageName = "MetroZoomActualSizeImage",
                                Command = System.Windows.Input.NavigationCommands.Zoom,
                                CommandParameter = "100.0"
                            };
                    }
                }
                return _zoomActualSize;
            }
        }
    }
}
