/*
 * WPF code-behind for the on-page frame of one Zone in an image viewer. The frame can be moved or
 * resized with thumbs, moved with arrow keys, centred on a detected anchor, edited and deleted.
 * Page positions are in pixels at the reader's resolution, while the zone stores its extent at 100
 * DPI, so every write-back multiplies by 100 / resolution and every read goes through
 * GetBoundingRect. Drag and key moves first put the zone in a moving or resizing state and end it
 * later, at drag completion or after a 0.4 s key pause, then ask PageReader for an async update. A
 * value control in a stack panel sits above or below the frame, and the canvas top is shifted by
 * its height whenever it is on top.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using IPSxCore;
using Point = System.Windows.Point;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using TextBox = System.Windows.Controls.TextBox;

namespace RenvaVel
{
    public partial class ZoneControl
    {
        /// <summary>
        /// Static, so hiding names applies to every ZoneControl at once.
        /// </summary>
        public static bool NameHidden { get; set; }
        public static bool ValueHidden { get; set; }
        /// <summary>
        /// Minimum frame side in hundredths of an inch, i.e. 0.1 inch; converted to pixels in
        /// OnDataContextChanged.
        /// </summary>
        private const int minimumSizeInCentiInch = 10;

        /// <summary>
        /// Frame corners in page pixels, captured at drag start and moved edge by edge in
        /// Thumb_DragDelta.
        /// </summary>
        private Point begin;
        private Point end;
        /// <summary>
        /// Zone rectangle at 100 DPI saved at drag start, put back if the drag is cancelled; null
        /// when no drag has a zone to restore.
        /// </summary>
        private IpsRect backupRect;
        /// <summary>
        /// Thumb currently being dragged, or null; lets CancelDrag stop it.
        /// </summary>
        private Thumb dragging;
        /// <summary>
        /// Minimum frame side in page pixels; 32 holds only until a zone is assigned and the
        /// resolution-based value replaces it.
        /// </summary>
        private double minimumSize = 32;
        private ImageViewer viewer;
        /// <summary>
        /// Created on the first key move and reused; restarted on each key press so the value
        /// refresh waits for a pause.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Last zone value seen by CtlValue_SizeChanged, so the value control is repositioned only
        /// when the value text changed.
        /// </summary>
        private string _previousZoneValue;
        /// <summary>
        /// Total drag offset since BeginMoving, used to keep the detected-anchor marker at its page
        /// position while the frame moves.
        /// </summary>
        private double _startX;
        private double _startY;

        #region Selection Context menu

        private void SetContextMenu()
        {
            // Temporary zones, and every zone outside design mode, get the temporary popup; only
            // defined zones in design mode get the defined-zone popup.
            if (Zone.IsTemporary || !GlobalContext.InDesign)
            {
                var key = SystemVariables.ShowCapture
                    ? "TemporaryZonePopup"
                    : "TemporaryZonePopupWithoutCapture";
                Thumb.ContextMenu = this.FindResource(key) as ContextMenu;
                return;
            }

            var cmKey = SystemVariables.ShowAnchors ? "DefinedZonePopup" :
                "DefinedZonePopupWithoutCenter";
            Thumb.ContextMenu = this.FindResource(cmKey) as ContextMenu;
        }

        #endregion
        /// <summary>
        /// DataContext is set before the DataContextChanged handler is attached, so that handler
        /// would miss this first assignment; it is therefore called by hand with the zone as new
        /// value.
        /// </summary>
        public ZoneControl(Zone zone = null)
        {
            DataContext = zone;
            InitializeComponent();
            ctlValue.SizeChanged += CtlValue_SizeChanged;
            DataContextChanged += OnDataContextChanged;
            OnDataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, null, zone));
            SetCommandBindings();

            // The main body thumb moves the zone through the static OnMove, while every edge and
            // corner thumb resizes through Thumb_DragDelta; all share the same start and
            // completion handlers.
            foreach (var child in ActualThumbs.Children)
            {
                var thumb = child as Thumb;
                if (thumb == null) continue;

                thumb.DragStarted += Thumb_DragStarted;

                if (thumb == Thumb)
                    Thumb.DragDelta += OnMove;
                else
                    thumb.DragDelta += Thumb_DragDelta;


                thumb.DragCompleted += Thumb_DragCompleted;
            }
        }

        /// <summary>
        /// Size changes that come with an unchanged value are ignored. A value that stays null on
        /// the first call also returns here, because the field starts out null.
        /// </summary>
        private void CtlValue_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var value = Zone?.Value;

            if (_previousZoneValue == value)
            {
                return;
            }

            _previousZoneValue = value;

            SetValueControlPosition(e.PreviousSize.Height, e.NewSize.Height);
        }


        public Zone Zone
        {
            get { return DataContext as Zone; }
            // Assigning the zone already shown raises no DataContextChanged, so the frame is
            // refreshed explicitly instead.
            set
            {
                if (DataContext == value)
                {
                    Refresh();
                    return;
                }
                DataContext = value;
            }
        }

        /// <summary>
        /// Moves the value control from first to last place in the stack panel and puts its arrow
        /// in grid row 0; it does nothing when the control is already below.
        /// </summary>
        public void MoveCtrlValueBellow()
        {
            if (IsCtrlValueOnTop)
            {
                mainStackPanel.Children.RemoveAt(0);
                mainStackPanel.Children.Add(ctlValue);
                ctlValueArrow.SetValue(Grid.RowProperty, 0);
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old zone is unsubscribed first so a replaced zone no longer drives this control.
            if ((e.OldValue is Zone zone))
                zone.PropertyChanged -= OnUpdate;

            var newZone = e.NewValue as Zone;
            if (newZone == null) return;

            // At the default 200 DPI this gives 200 * 10 * 0.01 = 20 px.
            minimumSize = GetResolution() * minimumSizeInCentiInch * 0.01;
            newZone.PropertyChanged += OnUpdate;
            Zone.TryCancelGetValue();
            Refresh();
            UpdateDetectedRectangle();
            SetContextMenu();
        }

        /// <summary>
        /// A null property name means every property may have changed, so it is handled like the
        /// two detected-position properties. The redraw is queued on the dispatcher instead of run
        /// inside the notification.
        /// </summary>
        private void OnUpdate(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case null:
                case "DetectedRect":
                case "DetectedAnchor":
                    Dispatcher.BeginInvoke((Action)UpdateDetectedRectangle);
                    break;
            }
        }

        /// <summary>
        /// Re-parenting detaches from the previous viewer's scale event, then looks up the new
        /// viewer and applies the inverse of its scaling so the toolbars and thumbs keep a constant
        /// on-screen size; a zero scaling is skipped to avoid dividing by zero.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            if (viewer != null)
                viewer.ImageScale.Changed -= OnScaleChanged;

            viewer = this.FindLogicalAncestor<ImageViewer>();
            if (viewer != null && !viewer.Scaling.IsZero())
            {
                UpdateScale(1 / viewer.Scaling);
                viewer.ImageScale.Changed += OnScaleChanged;
            }
        }

        private void OnScaleChanged(object sender, EventArgs e)
        {
            if (viewer.Scaling != 0)
                UpdateScale(1 / viewer.Scaling);
        }

        /// <summary>
        /// At viewer scaling 2, scale is 0.5, so the toolbar transforms halve, the top margin
        /// becomes -15 and thumbs become 4 px (corners) or 2 px (edges) before zoom doubles them
        /// back.
        /// </summary>
        private void UpdateScale(double scale)
        {
            ToolBarScale.ScaleX = scale;
            ToolBarScale.ScaleY = scale;

            ToolBarScaleDim.ScaleX = scale;
            ToolBarScaleDim.ScaleY = scale;
            Margin = new Thickness(0, -30 * scale, 0, 0);

            foreach (var child in ActualThumbs.Children)
            {
                var thumb = child as Thumb;
                if (thumb == null || thumb == Thumb) continue;

                // Corner thumbs, stretched in neither direction, get 8 units; edge thumbs get 4.
                // Only a dimension already set (not NaN, i.e. not auto) is changed, so an edge
                // thumb keeps stretching along its edge.
                var shortOnly = !thumb.HorizontalAlignment.HasFlag(HorizontalAlignment.Stretch) &&
                                !thumb.VerticalAlignment.HasFlag(VerticalAlignment.Stretch);
                var size = scale * (shortOnly ? 8 : 4);
                if (!double.IsNaN(thumb.Width))
                    thumb.Width = size;
                if (!double.IsNaN(thumb.Height))
                    thumb.Height = size;
            }
        }


        /// <summary>
        /// The reader's resolution is truncated to an int; zero or negative values fall back to
        /// 200.
        /// </summary>
        internal static int GetResolution()
        {
            var reader = PageReader.Instance;
            var resolution = (int)reader.Resolution;
            return resolution > 0 ? resolution : 200;
        }

        /// <summary>
        /// Converts the zone's 100 DPI rectangle to page pixels by multiplying by resolution / 100;
        /// at 300 DPI a left of 50 becomes 150.
        /// </summary>
        private IpsRect GetBoundingRect()
        {
            var rect = Zone.BoundingRect;
            rect.MulDiv(GetResolution(), 100, -1, -1);
            return rect;
        }

        private void UpdateDetectedRectangle()
        {
            UpdateDetectedRectangle(0, 0);
        }


        /// <summary>
        /// The deltas offset the detected-anchor marker inside the control; Move passes the negated
        /// total drag so the marker stays where it was on the page while the frame moves.
        /// </summary>
        private void UpdateDetectedRectangle(long deltaX, long deltaY)
        {
            var zone = Zone;
            var rect = GetBoundingRect();

            ToolTipService.SetIsEnabled(this, !zone.IsTemporary);

            // The density control is shown only for barcode zones that are not anywhere-zones and
            // have a positive threshold.
            var displayThreshold = !zone.IsAnywhere && zone.IsBarcode && zone.BcrSettings.Threshold > 0;
            this.ctlDensity.Visibility = displayThreshold ? Visibility.Visible : Visibility.Collapsed;

            var displayConfidence = zone.IsText || zone.IsBarcode;

            this.ctlConfidence.Visibility = displayConfidence ? Visibility.Visible : Visibility.Collapsed;

            if (zone.IsAnchor)
            {
                Anchor.Visibility = Visibility.Visible;
                var detectedRect = zone.DetectedAnchor;
                // The marker is drawn only for a detected point with positive X and Y while the
                // zone is neither moving nor resizing.
                if (detectedRect.X > 0 & detectedRect.Y > 0 && !zone.IsMoving && !zone.IsResizing)
                {
                    // Offsets of the detected point from the frame centre; e.g. left 100 and width
                    // 40 give centre 120, so a detected X of 125 gives x = 5.
                    var y = deltaY + detectedRect.Y - (rect.Top + rect.GetHeight() / 2);
                    var x = deltaX + detectedRect.X - (rect.Left + rect.GetWidth() / 2);
                    // The marker shape is placed 15 px up and left of the detected point, relative
                    // to the frame's top-left corner.
                    Canvas.SetTop(DetectedAnchorShape, deltaY + detectedRect.Y - rect.Top - 15);
                    Canvas.SetLeft(DetectedAnchorShape, deltaX + detectedRect.X - rect.Left - 15);
                    // Within 10 px on both axes the anchor counts as centred: the centre marker is
                    // hidden and the detected outline turns green, otherwise it is red.
                    if (Math.Abs(x) < 10 && Math.Abs(y) < 10)
                    {
                        Anchor.Visibility = Visibility.Hidden;
                        DetectedAnchorShape.Stroke = Brushes.Green;
                    }
                    else DetectedAnchorShape.Stroke = Brushes.Red;

                    DetectedAnchor.Visibility = Visibility.Visible;
                }
                else
                    DetectedAnchor.Visibility = Visibility.Hidden;
            }
            else DetectedAnchor.Visibility = Anchor.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Size of the frame itself, without the value control or toolbars.
        /// </summary>
        public double InnerWidth { get { return Thumb.ActualWidth; } }

        public double InnerHeight { get { return Thumb.ActualHeight; } }

        private void SetCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(ZoneCommands.Edit, OnEdit, HasZone));
            CommandBindings.Add(new CommandBinding(ZoneCommands.Center, OnCenter, CanCenter));
            // Increase and Decrease pass +4 or -4 to Zone.Inflate, then Refresh re-places the
            // frame from the zone.
            CommandBindings.Add(new CommandBinding(ZoneCommands.Increase, (o, e) => { Inflate(4); }, HasZone));
            CommandBindings.Add(new CommandBinding(ZoneCommands.Decrease, (o, e) => { Inflate(-4); }, HasZone));
        }

        private void HasZone(object sender, CanExecuteRoutedEventArgs e)
        {
            // Zone commands are enabled only for a present, unlocked zone.
            e.CanExecute = Zone != null && !Zone.IsLocked;
        }

        /// <summary>
        /// A cancelled thumb drag reaches Thumb_DragCompleted with Canceled set, which restores
        /// backupRect.
        /// </summary>
        private void CancelDrag()
        {
            if (dragging != null)
                dragging.CancelDrag();
        }


        public void OnDelete(object sender, RoutedEventArgs e)
        {
            // Zones in a system collection are only hidden; every other zone is detached from its
            // parent and disposed.
            var collection = Zone.Parent as ZoneCollection;
            if ((collection != null) && collection.IsSystem)
            {
                Zone.IsHidden = true;
                return;
            }
            Zone.Detach();
            Zone.Dispose();
        }

        /// <summary>
        /// With isCloned the clipboard gets a copy, so the project is changed only by the copy; a
        /// zone not yet defined is added to the project before it is copied.
        /// </summary>
        private void SetToClipboard(bool isCloned)
        {
            var zone = Zone;
            if (zone == null) return;
            if (isCloned) zone = zone.Clone() as Zone;
            if (!zone.IsDefined)
                zone.AddToProject();
            PageReader.SetToClipboard(zone, TextDataFormat.UnicodeText, false);
        }


        public void Edit(bool create = false)
        {
            var zone = Zone;
            if (zone == null) return;
            ZoneProperties.Edit(zone, null, create);
            // After editing, a temporary zone that has not been analysed is cloned into
            // Zone.Temporary.
            if (zone.IsTemporary && !zone.Analysed)
                Zone.Temporary = zone.Clone() as Zone;
        }

        public void OnEdit(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Single clicks pass through unhandled; only a double click opens the editor and is
            // marked handled.
            if (e.ClickCount < 2) return;
            Edit();
            e.Handled = true;
        }

        private void Inflate(int value)
        {
            Zone.Inflate(value);
            Refresh();
        }


        /// <summary>
        /// Places the frame in page pixels; negative sizes are ignored entirely. With update set,
        /// the extent is also written to the zone at 100 DPI, e.g. at 200 DPI a left of 300 is
        /// stored as 150.
        /// </summary>
        private void Set(double left, double top, double width, double height, bool update = true)
        {
            if ((width < 0) || (height < 0)) return;
            Thumb.Width = width;
            Thumb.Height = height;
            Canvas.SetLeft(this, left);
            // When the value control sits above the frame, the canvas top is raised by its height
            // so the frame itself stays at the given top; this is done while moving, while the
            // viewer loads, or while unfocused and not resizing.
            top -= IsCtrlValueOnTop && (Zone.IsMoving || viewer.IsLoading || !IsFocused && !Zone.IsResizing)
                ? ctlValue.ActualHeight : 0;
            Canvas.SetTop(this, top);
            if (!update) return;
            var ratio = 100.0 / GetResolution();    // scaling to 100 DPI
            Zone.SetExtend(left * ratio, top * ratio, width * ratio, height * ratio);
        }

        private void Set(IpsRect rect, bool update = true)
        {
            Set(rect.Left, rect.Top, rect.GetWidth(), rect.GetHeight(), update);
        }

        /// <summary>
        /// Drag handler for the main thumb. The first delta of a drag starts moving (or resizing
        /// for another sender) and resets the offset totals; a locked zone throws
        /// UserInvalidOperation instead.
        /// </summary>
        private void Move(object sender, double dx, double dy)
        {
            var zone = Zone;
            
            if (!zone.IsEditing)
            {
                string errMsg = null;
                if (Zone.IsLocked)
                    errMsg = "To move this zone, remove the lock options in the properties";
                if (errMsg != null)
                    throw new UserInvalidOperation(errMsg);

                if (sender == Thumb)
                {
                    zone.BeginMoving();
                    _startX = 0;
                    _startY = 0;
                }
                else
                    zone.BeginResizing();
            }

            BringIntoView();

            var ratio = 100.0 / GetResolution();    // scaling to 100 DPI
            // The zone is translated at 100 DPI while the control moves by the raw pixel delta, so
            // both stay aligned.
            zone.Translate(dx * ratio, dy * ratio);
            Canvas.SetTop(this, Canvas.GetTop(this) + dy);
            Canvas.SetLeft(this, Canvas.GetLeft(this) + dx);
            // The running totals feed the marker offset: after dragging 20 px right, the marker is
            // drawn at -20 within the control, i.e. unchanged on the page.
            _startX += dx;
            _startY += dy;
            UpdateDetectedRectangle((long)-_startX, (long)-_startY);
        }

        private void MoveX(double dx)
        {
            if (Zone == null) return;
            var x = Canvas.GetLeft(this) + dx;

            // Arrow-key moves pass the page-pixel delta to the zone with the same 100 DPI ratio
            // that Move applies, taken between the rounded old and new positions so that 1 px
            // steps are not lost to rounding.
            var ratio = 100.0 / GetResolution();
            Zone.Translate(Math.Round(x * ratio) - Math.Round(Canvas.GetLeft(this) * ratio), 0);
            Canvas.SetLeft(this, x);
        }

        /// <summary>
        /// Same rounding as MoveX; at 300 DPI a 1 px step from top 100 to 101 translates the zone
        /// by round(33.67) - round(33.33) = 1, while a step from 101 to 102 gives 34 - 34 = 0.
        /// </summary>
        private void MoveY(double dy)
        {
            if (Zone == null) 
                return;

            var y = Canvas.GetTop(this) + dy;

            var ratio = 100.0 / GetResolution();
            Zone.Translate(0, Math.Round(y * ratio) - Math.Round(Canvas.GetTop(this) * ratio));
            Canvas.SetTop(this, y);
        }

        private void SetValueControlPosition(double previousSize, double newSize)
        {
            //  Move the ctl value up/down the stack panel depending on the position
            // relative to the image grid boundaries
            if (!ctlValue.IsVisible || Zone.IsResizing)
                return;

            // Not in the stack panel: nothing to reposition.
            var indexOfControlValue = mainStackPanel.Children.IndexOf(ctlValue);

            if (indexOfControlValue < 0)
                return;

            // The value control is first put below the frame; since the canvas top had been raised
            // by its old height, the top is lowered by previousSize to keep the frame in place.
            if (indexOfControlValue == 0)
            {
                var originalTop = Canvas.GetTop(this) + previousSize;

                MoveCtrlValueBellow();

                Canvas.SetTop(this, originalTop);
            }

            var grid = viewer.ImageGrid;

            // The control's bounds in image-grid coordinates; when the value control is still on
            // top, its height is added to cover the extra space.
            var bounds = this
                .TransformToAncestor(grid)
                .TransformBounds(new Rect(0, 0, ActualWidth, ActualHeight));

            if(IsCtrlValueOnTop)
                bounds.Height += ctlValue.ActualHeight;

            var container = new Rect(0, 0, grid.ActualWidth, grid.ActualHeight);

            // If the bottom-left corner falls outside the grid, the value control moves above the
            // frame, its arrow goes to row 2 and the canvas top is raised by the new height so the
            // frame does not shift.
            if (!container.Contains(bounds.BottomLeft))
            {
                indexOfControlValue = mainStackPanel.Children.IndexOf(ctlValue);

                mainStackPanel.Children.RemoveAt(indexOfControlValue);
                mainStackPanel.Children.Insert(0, ctlValue);
                ctlValueArrow.SetValue(Grid.RowProperty, 2);
                var originalTop = Canvas.GetTop(this) - newSize;
                Canvas.SetTop(this, originalTop);
            }
        }

        /// <summary>
        /// Shows or hides the sub-controls from the global settings, then places the frame from the
        /// zone without writing back to it, so a refresh never changes the zone.
        /// </summary>
        private void Refresh()
        {
            var zone = Zone;
            Helper.SetVisibility(zone.IsAnchor, ctlAnchor);
            var selectionVisible = SystemVariables.SelectText || GlobalContext.InDesign;
            Helper.SetVisibility(SystemVariables.ShowWizardInViewer & selectionVisible, ctlWizard);
            Helper.SetVisibility(SystemVariables.ShowCapture && selectionVisible && zone.IsTemporary, ctlCapture);
            Helper.SetVisibility(selectionVisible, ctlValue);
            DragLink.Visibility = selectionVisible ? Visibility.Visible : Visibility.Hidden;
            Set(GetBoundingRect(), false);
        }

        private void Thumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Cleared first so a drag without a zone cannot restore a stale rectangle.
            backupRect = null;
            if (Zone == null) return;
            e.Handled = true;
            dragging = sender as Thumb;
            // Saved at 100 DPI for cancellation; begin and end hold the frame corners in page
            // pixels for the resize deltas.
            backupRect = Zone.BoundingRect;
            begin.X = Canvas.GetLeft(this);
            begin.Y = Canvas.GetTop(this);
            end.X = begin.X + InnerWidth;
            end.Y = begin.Y + InnerHeight;
        }

        /// <summary>
        /// Static handler: the owning ZoneControl is found from the thumb's ancestors.
        /// </summary>
        private static void OnMove(object sender, DragDeltaEventArgs e)
        {
            e.Handled = true;
            var control = sender.FindAncestor<ZoneControl>();
            control.Move(sender, e.HorizontalChange, e.VerticalChange);
        }

        protected override void OnPreviewQueryContinueDrag(QueryContinueDragEventArgs e)
        {
            // ESCAPE KEY OR RIGHT BUTTON PRESSED
            if (e.EscapePressed || ((e.KeyStates & DragDropKeyStates.RightMouseButton) != 0))
                e.Action = DragAction.Cancel;
        }

        /// <summary>
        /// Resizes from one edge or corner. The thumb's alignment picks the edge: Top moves
        /// begin.Y, any other non-stretched vertical alignment moves end.Y, and likewise Left or
        /// the opposite side horizontally; a stretched axis is left untouched.
        /// </summary>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            e.Handled = true;
            var thumb = sender as Thumb;
            if (!Zone.IsEditing)
            {
                if (sender == Thumb) Zone.BeginMoving();
                else Zone.BeginResizing();
            }

            var y = e.VerticalChange;
            var x = e.HorizontalChange;

            var valign = thumb.VerticalAlignment;
            var halign = thumb.HorizontalAlignment;

            if (valign != VerticalAlignment.Stretch)
            {
                if (valign == VerticalAlignment.Top)
                {
                    begin.Y += y;
                    var height = end.Y - begin.Y;
                    // Keeps the opposite edge fixed and clamps the size: with end.Y 200 and
                    // minimumSize 20, dragging begin.Y to 190 sets it back to 180.
                    if (height < minimumSize)
                        begin.Y = end.Y - minimumSize;
                }
                else
                {
                    end.Y += y;
                    var height = end.Y - begin.Y;
                    if (height < minimumSize)
                        end.Y = begin.Y + minimumSize;
                }
            }

            if (halign != System.Windows.HorizontalAlignment.Stretch)
            {
                if (halign == System.Windows.HorizontalAlignment.Left)
                {
                    begin.X += x;
                    var width = end.X - begin.X;
                    if (width < minimumSize)
                        begin.X = end.X - minimumSize;
                }
                else
                {
                    end.X += x;
                    var width = end.X - begin.X;
                    if (width < minimumSize)
                        end.X = begin.X + minimumSize;
                }
            }

            // Written through Set, so the zone's extent follows every delta.
            Set(begin.X, begin.Y, end.X - begin.X, end.Y - begin.Y);
        }

        /// <summary>
        /// Ends the move or resize state before the final extent is committed.
        /// </summary>
        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            var zone = Zone;
            if (zone == null) return;
            e.Handled = true;
            dragging = null;
            if (zone.IsEditing)
            {
                if (sender == Thumb) zone.EndMoving();
                else zone.EndResizing();
            }

            var resolution = GetResolution();
            var ratio = 100.0 / resolution;  // Convert to a resolution of 100 DPI

            // A cancelled drag restores the rectangle saved at drag start. That rectangle is
            // at 100 DPI, so the zone takes it as it is and the frame is placed from the zone.
            if (e.Canceled)
            {
                if (backupRect == null) return;
                zone.BoundingRect = backupRect;
                Set(GetBoundingRect(), false);
                backupRect = null;
                return;
            }

            //Reference to the selection control
            var selectionControl = this;

            //The top of the control minus the height of the text control is the new top of the zone
            //A zone top can be -valueheight for the moment
            var top = Canvas.GetTop(selectionControl);
            // A top value control was lifted above the frame by its height, so that height is
            // added back to get the zone's real top.
            top += IsCtrlValueOnTop && ctlValue.IsVisible
                ? ctlValue.ActualHeight
                : 0;

            //The left of the control is the new left of the zone
            var left = Canvas.GetLeft(selectionControl);

            // The final size is never below minimumSize, and the frame is set to the clamped size
            // before the zone is updated.
            var height = Math.Max(minimumSize, InnerHeight);
            var width = Math.Max(minimumSize, InnerWidth);

            //The control width and height are the zone with and height;
            Thumb.Width = width;
            Thumb.Height = height;

            zone.SetExtend(left * ratio, top * ratio, width * ratio, height * ratio);
            // The committed zone is handed to the page reader for an async update on this
            // control's dispatcher.
            PageReader.Instance.UpdateAsync(zone, Dispatcher);
        }

        public bool IsCtrlValueOnTop
        {
            // True when the value control is first in the stack panel, i.e. shown above the frame.
            get { return mainStackPanel.Children.IndexOf(ctlValue) == 0; }
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
        }


        /// <summary>
        /// Each arrow key restarts the 0.4 s timer, so the value is refreshed only after keys
        /// pause; the zone enters the moving state once and stays in it until the timer fires.
        /// </summary>
        private void UpdateMovingState()
        {
            BringIntoView();
            if (timer == null)
            {
                timer = new DispatcherTimer(DispatcherPriority.Input, Dispatcher);
                timer.Tick += RefreshValue;
            }
            timer.Interval = TimeSpan.FromSeconds(0.4);
            timer.Start();
            if (!Zone.IsMoving) Zone.BeginMoving();
        }

        /// <summary>
        /// Runs once per pause: stops the timer, ends moving, and queues an update unless the zone
        /// was deleted meanwhile.
        /// </summary>
        private void RefreshValue(object sender, EventArgs e)
        {
            timer.Stop();
            var zone = Zone;
            if (!zone.IsMoving) return;
            zone.EndMoving();
            if (zone.IsDeleted) return;

            PageReader.Instance.UpdateAsync(zone, Dispatcher);
        }

        protected void OnMove(KeyEventArgs e)
        {
            // Step is 5 px, 1 px with Ctrl (Ctrl wins over Shift) and 10 px with Shift.
            var delta = 5.0;
            var keyboard = e.KeyboardDevice;
            if (keyboard.IsKeyDown(Key.LeftCtrl) || keyboard.IsKeyDown(Key.RightCtrl))
                delta = 1.0;
            else if (keyboard.IsKeyDown(Key.LeftShift) || keyboard.IsKeyDown(Key.RightShift))
                delta *= 2;
            switch (e.Key)
            {
                case Key.Up:
                    MoveY(-delta);
                    break;
                case Key.Down:
                    MoveY(delta);
                    break;
                case Key.Left:
                    MoveX(-delta);
                    break;
                case Key.Right:
                    MoveX(delta);
                    break;
                // Non-arrow keys return unhandled and do not touch the moving state.
                default:
                    return;
            }
            UpdateMovingState();
            e.Handled = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Only defined zones react to arrow keys.
            if (Zone.IsDefined) OnMove(e);
        }

        private void CanCenter(object sender, CanExecuteRoutedEventArgs e)
        {
            // Centring needs an unlocked anchor zone.
            e.CanExecute = Zone != null && !Zone.IsLocked && Zone.IsAnchor;
        }

        private void OnCenter(object sender, RoutedEventArgs e)
        {
            var zone = Zone;
            var rect = GetBoundingRect();
            if (!zone.IsAnchor) return;
            Anchor.Visibility = Visibility.Visible;
            
            var detectedRect = zone.DetectedAnchor;
            // Needs a detected point with positive X and Y and a zone that is not moving.
            if (!(detectedRect.X > 0 & detectedRect.Y > 0) || zone.IsMoving) return;
            
            // Offsets of up to 1 px on an axis are treated as zero. E.g. centre 120 and detected X
            // 126 give x = 6, which at 200 DPI translates the zone by 3.
            var y = detectedRect.Y - (rect.Top + rect.GetHeight() / 2);
            if (y >= -1 && y <= 1) 
                y = 0;   
            var x = detectedRect.X - (rect.Left + rect.GetWidth() / 2);
            if (x >= -1 && x <= 1) 
                x = 0;

            //Translate the control to simulate a move to the miidle of th detected area
            BringIntoView();
            var left = Canvas.GetLeft(this) + x;
            var top = Canvas.GetTop(this) + y;

            var resolution = GetResolution();
            var ratio = 100.0 / resolution;    // scaling to 100 DPI

            zone.Translate(x * ratio, y * ratio); //The zone will be moved to the center of the anchor
            Canvas.SetLeft(this, left);
            Canvas.SetTop(this, top); //The control will be moved to display the mouse asterisk inside the anchor
            UpdateDetectedRectangle(); //Redraw the detected anchor rect
        }

        /// <summary>
        /// Fills the rectangle with the zone type's hatch colour at alpha 100 of 255; the focus
        /// handler below applies the same fill.
        /// </summary>
        private void UIElement_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var pathFigure = sender as Rectangle;
            if (pathFigure != null)
            {
                var zone = pathFigure.DataContext as Zone;
                if (zone != null)
                {
                    var oldBrush = (SolidColorBrush)ZoneColorConverterExtension.GetBrush(zone.Type, ColorModifier.Hatch);
                    var newColor = Color.FromArgb(100, oldBrush.Color.R, oldBrush.Color.G, oldBrush.Color.B);
                    
                    pathFigure.Fill = new SolidColorBrush(newColor);
                    pathFigure.InvalidateVisual();
                }
            }
        }

        private void UIElement_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var pathFigure = sender as Rectangle;

            if (pathFigure != null)
            {
                var zone = pathFigure.DataContext as Zone;

                if (zone != null)
                {
                    var oldBrush = (SolidColorBrush)ZoneColorConverterExtension.GetBrush(zone.Type, ColorModifier.Hatch);
                    var newColor = Color.FromArgb(100, oldBrush.Color.R, oldBrush.Color.G, oldBrush.Color.B);
                    
                    pathFigure.Fill = new SolidColorBrush(newColor);
                    pathFigure.InvalidateVisual();
                }
            }
        }
    }
}
