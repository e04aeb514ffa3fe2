/*
 * Lets the user draw, select, paste and delete zones on top of the zone viewer with the mouse. A
 * left press on empty canvas captures the mouse and adds a preview rectangle, mouse moves resize
 * it, and the release either selects the zones inside it, asks the page reader to analyze the
 * area, or builds one new zone and reads it. The fields start, preview, analyzing, selection,
 * oldCurrent and _isReading carry state from press to release and on into the asynchronous read or
 * analysis. Completion comes back through the Dispatcher. Escape or a right press during a drag
 * aborts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;
using IPSxCore;

namespace RenvaVel
{
	public partial class ZonesEditorControl : ZonesViewerControl
	{
		#region Fields
		/// <summary>
		/// A released rectangle narrower or shorter than this is dropped without creating a zone;
		/// for example, a 50 by 8 drag is discarded.
		/// </summary>
		const double minimumSize = 9.6;

		/// <summary>
		/// The rectangle on PreviewCanvas during a drag; it is null when no drag is active.
		/// </summary>
		FrameworkElement preview;
		/// <summary>
		/// Takes over the preview after release so the rectangle stays visible while analysis or
		/// reading runs. OnFinishRead reads the new zone back from its DataContext.
		/// </summary>
		Rectangle analyzing;
		FrameworkElement selected;
		/// <summary>
		/// The press position. At release it is swapped into the top-left corner of the dragged
		/// rectangle.
		/// </summary>
		Point start;
		/// <summary>
		/// The zones this control has marked as selected; ClearSelection unmarks them.
		/// </summary>
		IEnumerable<Zone> selection;
		/// <summary>
		/// Set when a right press aborts a drag, so the matching right release is swallowed and no
		/// context menu opens.
		/// </summary>
		bool isContextMenuDisabled;

		private static Cursor _drawZone;

		/// <summary>
		/// True while a zone read is pending; mouse presses and left releases are swallowed until
		/// OnFinishRead's dispatched step clears it.
		/// </summary>
		bool _isReading;
		bool _isResizing;

		bool autoMove = true;

		/// <summary>
		/// Saved before a drag starts so a cancelled or aborted add can restore the previous
		/// current zone.
		/// </summary>
		Zone oldCurrent;
		/// <summary>
		/// Set by OnAbort and cleared at each release that goes on to create zones; OnFinishRead
		/// checks it.
		/// </summary>
		bool isAborting;

		public static readonly DependencyProperty IsSelectingProperty = DependencyProperty.Register(
			nameof(IsSelecting), typeof(bool), typeof(ZonesEditorControl),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty IsAutoDetectProperty = DependencyProperty.Register(
			nameof(IsAutoDetect), typeof(bool), typeof(ZonesEditorControl),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty DefaultZoneTypeProperty = DependencyProperty.Register(
			nameof(DefaultZoneType), typeof(byte), typeof(ZonesEditorControl),
			new FrameworkPropertyMetadata((byte)IdrsZone.ZoneType.Disabled, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		Tool tool = Tool.AddZone;

		/// <summary>
		/// The zone type passed to AnalyzeAsync in auto-detect mode.
		/// </summary>
		IdrsZone.ZoneType detectZone = IdrsZone.ZoneType.Image;

		public ZonesEditorControl()
		{
			IsQuickZone = false;
			SetCommandBindings();

			IsHitTestVisibleChanged += OnHitTestVisibleChanged;
		}

		/// <summary>
		/// The draw cursor is shown only while the control takes hit tests.
		/// </summary>
		private void OnHitTestVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
			=> Cursor = (bool)e.NewValue ? DrawZone : null;

		protected override void OnSetZones()
		{
			Cursor = Zones != null ? DrawZone : null;
		}

		private enum Tool
		{
			None = 0,
			Select = 1,
			DetectArea = 2,
			AddZone = 3
		}

		/// <summary>
		/// Loaded from the resource stream on first use and cached. If the stream is not found,
		/// null is returned and the load is tried again on the next call.
		/// </summary>
		public static Cursor DrawZone
		{
			get
			{
				if (_drawZone != null)
					return _drawZone;

				var ur = Application.GetResourceStream(new Uri("/IPSxResources;component/Cursors/drawzone.cur", UriKind.Relative));
				if (ur != null)
					_drawZone = new Cursor(ur.Stream);

				return _drawZone;
			}
		}

		public bool IsQuickZone { get; set; }

		// zonei selectati
		public bool IsSelecting
		{
			get => (bool)GetValue(IsSelectingProperty);
			set => SetValue(IsSelectingProperty, value);
		}

		// auto detect zone
		public bool IsAutoDetect
		{
			get => (bool)GetValue(IsAutoDetectProperty);
			set => SetValue(IsAutoDetectProperty, value);
		}

		public byte DefaultZoneType
		{
			get => (byte)GetValue(DefaultZoneTypeProperty);
			set => SetValue(DefaultZoneTypeProperty, value);
		}
		#endregion

		#region Commands
		void SetCommandBindings()
		{
			CommandBindings.Add(new CommandBinding(ZoneCommands.Create, OnCreate, IsReady));
			CommandBindings.Add(new CommandBinding(ZoneCommands.Edit, OnEdit));
			CommandBindings.Add(new CommandBinding(ZoneCommands.ShowValue, OnShowValue));
			// Paste is enabled only while the reader's clipboard holds a zone.
			CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, (o, e) => { e.CanExecute = PageReader.Clipboard != null; }));
		}

		void OnPaste(object sender, RoutedEventArgs e)
		{
			var temp = PageReader.Clipboard;
			if (temp == null || zones == null) return;

			// The pasted copy is inserted after the current zone and made current without
			// refreshing the view.
			var copied = new Zone(temp)
			{
				IsSelected = true
			};
			zones.AddAfter(copied, current);
			
			SetCurrent(copied, false);
		}
		#endregion

		#region Processing Mouse Events
		protected override void ClearSelection(bool isDrawing)
		{
			if (selection == null) return;

			foreach (var zone in selection)
			{
				if (zone != null)
					zone.IsSelected = false;
			}
			selection = null;
		}

		/// <summary>
		/// ToArray evaluates a lazy source such as EnumerateIn only once. Zones in the new set are
		/// unmarked first, then the first one becomes current, then all are marked. A null argument
		/// clears the current zone.
		/// </summary>
		protected void SetSelection(IEnumerable<Zone> zones)
		{
			ClearSelection(true);

			if (zones != null)
			{
				selection = zones.ToArray();

				foreach (var zone in Zones.Intersect(selection))
				{
					zone.IsSelected = false;
				}

				base.SetCurrent(selection.FirstOrDefault(), true);

				foreach (var zone in selection)
				{
					if (zone != null)
						zone.IsSelected = true;
				}

				RedrawZones(selection);
			}
			else
			{
				selection = null;
				base.SetCurrent(null, true);
			}
		}

		protected void SetCurrent(Zone zone, bool isRereshView = true)
		{
			// Returns early only when the zone is already current and no multi-selection exists.
			// Otherwise any multi-selection is replaced by this single zone.
			if (current == zone && (selection == null || selection.Count() == 1)) return;

			ClearSelection(true);

			selection = zone != null ? new[] { zone } : null;
			base.SetCurrent(zone, isRereshView);
		}

		protected void OnCreate(object sender, RoutedEventArgs e)
		{

		}

		protected void OnDelete(object sender, RoutedEventArgs e)
		{
			if (current == null) return;

			Zones.Remove(current);
			SetCurrent(null);
		}

		protected override void OnCurrentChanged(FrameworkElement element)
		{
			selected = element;
			base.OnCurrentChanged(element);
		}

		/// <summary>
		/// Releases capture and removes the preview without creating a zone, so the next left
		/// release takes the not-captured branch.
		/// </summary>
		protected void AbortTool()
		{
			if (IsMouseCaptured)
			{
				ReleaseMouseCapture();
			}

			if (preview != null)
			{
				HidePreview();
			}
		}

		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			if (SplitButton.Current != null) return;		// workaround for clickbug in Fields mode

			if (_isReading)
			{
				e.Handled = true;
				return;
			}

			Focus();
			Zone zone = null;

			// hit test to test if the user is pressing over a zone
			// or control button, otherwise abort zone
			start = e.GetPosition(ZoneCanvas);
			// Buttons, draggable borders, context menus and resize thumbs keep their own handling;
			// a thumb also flags a resize.
			var element = ZoneCanvas.InputHitTest(start);
			if (element != null)
			{
				if (Helper.FindAncestor<System.Windows.Controls.Primitives.ButtonBase>(element) != null)
					return;

				var border = Helper.FindAncestor<Border>(element);
				if (border != null && SimpleDragHelper.GetIsDraggable(border))
					return;

				if (Helper.FindAncestor<ContextMenu>(element) != null)
					return;

				if (Helper.FindAncestor<Thumb>(element) != null)
				{
					_isResizing = true;
					return;
				}
				
				// The zone comes from a shape's DataContext or from the enclosing ZoneControl.
				if (element is System.Windows.Shapes.Shape shape)
				{
					zone = shape.DataContext as Zone;
				}
				else
				{
					var zc = Helper.FindAncestor<ZoneControl>(element);
					if (zc != null)
					{
						zone = zc.DataContext as Zone;
					}
				}
				
				if (zone != null)
				{
					if (e.ChangedButton == MouseButton.Left && e.ClickCount > 1)
					{
						ZoneProperties.Edit(zone, "Edit Zone", Owner);
						return;
					}

					// Clicking a member of a multi-selection changes only the current zone and
					// keeps the selection intact.
					if (IsSelecting && selection != null && selection.Contains(zone))
					{
						base.SetCurrent(zone, true);
						return;
					}

					SetCurrent(zone);
					return;
				}
			}
			oldCurrent  = Current;

			// Select mode and mouse click over Zone canvas
			if (e.ChangedButton == MouseButton.Left && e.ClickCount > 1)
			{
				if (zone != null)
					ZoneProperties.Edit(zone, "Edit Zone", Owner);
				return;
			}

			// Process Left buton for draw cursor and zone
			if (e.ChangedButton != MouseButton.Left)
				return;

			// Drawing needs a zone list that is not a system list.
			if (zones == null || zones.IsSystem)
				return;

				// start a preview for a "drag-select"
				start = e.GetPosition(PreviewCanvas);

				// A preview rectangle is drawn in both modes; in select mode its area picks the
				// zones at button-up.
				CreatePreview();

				// capture the mouse until button is released
				// in all cases, mark the event routed since we processed it
				this.CaptureMouse();
				// Handled so the press does not route further while the drag owns the mouse.
				e.Handled = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Only a captured drag updates the preview.
			if (!IsMouseCaptured)
				return;

			Point pt = e.GetPosition(PreviewCanvas);

			if (preview != null)
			{
				UpdatePreview(pt);
			}

			e.Handled = true;
		}

		protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			if (_isReading)
			{
				e.Handled = true;
				return;
			}

			if (_isResizing)
			{
				_isResizing = false;
			}

			// A click without a drag: selecting the shape under the pointer is the only action.
			if (!IsMouseCaptured)
			{
				start = e.GetPosition(ZoneCanvas);
				var element = ZoneCanvas.InputHitTest(start);
				if (element != null)
				{
					if (Helper.FindAncestor<System.Windows.Controls.Primitives.ButtonBase>(element) != null)
						return;

					var border = Helper.FindAncestor<Border>(element);
					if (border != null && SimpleDragHelper.GetIsDraggable(border))
						return;

					if (Helper.FindAncestor<ContextMenu>(element) != null)
						return;

					if (element is System.Windows.Shapes.Shape shape)
					{
						var zone = shape.DataContext as Zone;
						SetCurrent(zone);
					}
				}
				base.OnPreviewMouseLeftButtonUp(e);
				return;
			}

			ReleaseMouseCapture();
			e.Handled = true;

			if (preview == null)
				return;

			Point pt = e.GetPosition(PreviewCanvas);
			// Normalizes the corners. A drag from (100,80) to (40,120) gives start (40,80) and pt
			// (100,120).
			if (pt.X < start.X)
			{
				var temp = start.X;
				start.X = pt.X;
				pt.X = temp;
			}
			if (pt.Y < start.Y)
			{
				var temp = start.Y;
				start.Y = pt.Y;
				pt.Y = temp;
			}

			var activerect = GetRect(start, pt);

			// A preview with no zone in Tag selects every zone inside the rectangle. A zone in Tag
			// ends editing and is read if it has no value yet.
			if (IsSelecting || (autoMove && preview.Tag != null))
			{
				var move = preview.Tag as Zone;
				if (move == null)
				{
					SetSelection(Zones.EnumerateIn(activerect));
					HidePreview();
					return;
				}

				if (move.IsEditing)
				{
					if (selection != null)
					{
						foreach (var z in selection)
							z.EndEditing();
					}
					else
						move.EndEditing();
				}

				if (!move.HasValue)
				{
					_isReading = true;
					PageReader.Instance.ReadAsync(move, this.Dispatcher);
				}
				return;
			}

			// If the zone is too small abort the preview
			if((activerect.GetWidth() < minimumSize) || (activerect.GetHeight() < minimumSize))
			{
				HidePreview();
				return;
			}
			isAborting = false;
			// Create the zone if not Region Pointing
			if (IsAutoDetect)
			{
				analyzing = preview as Rectangle;
				if (!IsQuickZone)
				{
					analyzing.Fill = shapeProperties[(byte)Shape.Analyzing].FillBrush;
					analyzing.StrokeThickness = shapeProperties[(byte)Shape.Analyzing].BorderThickness;
				}
				preview = null;
				var t = PageReader.Instance.AnalyzeAsync(Zones, detectZone, activerect,
					ZoneCreationFlags.OverlayHits | ZoneCreationFlags.UnionIfSameOverlay);
				// The continuation runs off the UI thread; RemoveAndRead marshals the canvas
				// removal and the selection through the Dispatcher.
				t.ContinueWith(task =>
				{
					// On failure the rectangle is removed and the exception is rethrown on the
					// Dispatcher so it surfaces on the UI thread.
					if (task.IsFaulted || task.IsCanceled)
					{
						Remove(analyzing);
						if (task.Exception != null)
							Dispatcher.BeginInvoke(new Action(() => { throw task.Exception; }));
						return;
					}
					RemoveAndRead(analyzing, task.Result);
				});
				return;
			}			
			else
			{
				var type = DefaultZoneType;
				var zoneName = Zones.GetDefaultName();
				// Before the new zone is added, the old current zone is unmarked and its parent is
				// marked.
				if (Current != null)
				{
					if (Current.Parent != null)
					{
						Current.Parent.IsSelected = true;
					}

					Current.IsSelected = false;
				}

				if (Zones != null)
				{
					// Drops earlier temporary zones. The index advances only when nothing was
					// removed, because RemoveAt shifts later items down.
					for (var i = 0; i < Zones.Count;)
					{
						if (Zones[i].IsTemporary)
						{
							Zones.RemoveAt(i);
						}
						else
						{
							i++;
						}
					}
				}

				var zone = new Zone(zoneName, type, activerect)
				{
					IsDefined = true,
					IsTemporary = IsQuickZone,
					BoundingRect = activerect
				};

				// A permanent zone joins the list and is recorded for undo. A temporary zone
				// copies settings from Zone.Temporary and gets the Disabled type.
				if (!zone.IsTemporary)
				{
					zone.Parent = zones;
					UndoManager.Add(new AddHierarchicalChange(zone));
				}
				else
				{
					if (Zone.Temporary != null)
					{
						Zone.Temporary.IsTemporary = true;
						zone.CopySettings(Zone.Temporary, 4161536u);
						zone.Type = (byte)IdrsZone.ZoneType.Disabled;
					}
				}

				// The read-and-confirm path runs only when the default type is Disabled or higher.
				if (DefaultZoneType >= (byte)IdrsZone.ZoneType.Disabled)
				{
					analyzing = preview as Rectangle;
					analyzing.DataContext = zone;
					if (!IsQuickZone)
					{
						analyzing.Fill = shapeProperties[(byte)Shape.Analyzing].FillBrush;
						analyzing.StrokeThickness = shapeProperties[(byte)Shape.Analyzing].BorderThickness;
					}
					preview = null;

					_isReading = true;
					// With SelectText set, a progress window shows while the zone is read, and
					// OnFinishRead runs after the read task. Otherwise it runs at once.
					if (SystemVariables.SelectText)
					{
						IdrsProgressWindow.Show(300, WPFLocalizeExtension.Engine.Babl.GetString("Reading"), WPFLocalizeExtension.Engine.Babl.GetString("Zone"), null, null, 100, true);

						var t = PageReader.Instance.ReadAsync(zone, this.Dispatcher);
						t.ContinueWith(task => { OnFinishRead(); });
					} else {
						OnFinishRead();
					}
				}
				HidePreview();

				if (IsQuickZone)
				{
					// A quick zone pushes its value out once its read finishes.
					zone.PropertyChanged += OnQuickZonePropertyChanged;
				}
			}


		}

		void OnQuickZonePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Acts only on a Status change of a zone that has been read. It re-posts itself to the
			// UI thread when raised elsewhere. The value goes to the content dialog first and to
			// the fieldset controller if the dialog does not take it.
			if (!string.Equals(e.PropertyName, nameof(Zone.Status))) return;
			var zone = (Zone)sender;
			if (!zone.IsRead()) return;
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action(() => { OnQuickZonePropertyChanged(sender, e); }));
			}
			else
			{
				var value = zone.Value;

				if (!ContentDialog.SetValue(value))
				{
					var fieldsetController = Fields.FieldsetController.Instance;
					if (fieldsetController != null)
					{
						fieldsetController.SetValue(value);
					}
				}
			}
		}


		// Remove this rect from the preview canvas
		void Remove(Rectangle analyzing)
		{
			if (analyzing == null) return;

			// Dispatched so background continuations can call it.
			this.Dispatcher.BeginInvoke(new Action(() =>
			{
				this.PreviewCanvas.Children.Remove(analyzing);
			}));
		}

		void OnAbort()    // Cancel
		{
			// The flag makes OnFinishRead restore oldCurrent instead of adding the zone.
			isAborting = true;
			PageReader.Instance.AbortAsync();
			IdrsProgressWindow.Close();
			Remove(analyzing);
		}

		void OnFinishRead()
		{
			// The removal is dispatched, so the rectangle itself stays readable below for its
			// DataContext.
			Remove(analyzing);

			this.Dispatcher.BeginInvoke(new Action(() =>
			{
				IdrsProgressWindow.Close();
				_isReading = false;

				// si actualizam AddZone
				if (!isAborting)
				{
					var zone = analyzing.DataContext as Zone;
					// A permanent zone opens the properties dialog. On confirm it becomes current.
					// On cancel it is detached, the selection mark moves to its Settings ancestor,
					// and the previous current zone is restored.
					zone.Parent = Zones;
					if (!zone.IsTemporary)
					{
						if (ZoneProperties.Edit(zone, null, true, WPFLocalizeExtension.Engine.Babl.GetString("AddZone"), Owner))
						{
							SetCurrent(zone);
						}
						else
						{
							var setting = zone.FindAncestorOfType<Settings>();
							if (zone.IsSelected)
							{
								zone.IsSelected = false;
								if (setting != null)
									setting.IsSelected = true;
							}
							zone.Parent = null;
							SetCurrent(oldCurrent);
							if (oldCurrent != null)
								oldCurrent.IsSelected = true;
						}
					}
					else
					{
						// A temporary zone is published as the current temporary zone and cloned
						// into Zone.Temporary, so the next quick zone copies its settings.
						SetCurrent(zone);
						// The zone Add zone to current (the window's command) takes into the page's operations.
						Selection.Instance.CurrentTemporaryZone = zone;
						Zone.Temporary = zone.Clone() as Zone;
					}
				}
				else
				{
					SetCurrent(oldCurrent);
				}
			}));
		}

		void RemoveAndRead(Rectangle analyzing, IEnumerable<Zone> zones)
		{
			Remove(analyzing);
			foreach (var zone in zones)
			{
				zone.IsDefined = true;
			}
			// Invoke is synchronous, so the selection is set on the UI thread before reading
			// starts on the calling thread.
			Dispatcher.Invoke(new Action(() => SetSelection(zones)));
			PageReader.Instance.Read(zones);
		}

		void HidePreview()
		{
			if (preview == null)
			{
				return;
			}

			this.PreviewCanvas.Children.Remove(preview);
			preview = null;
		}

		void CreatePreview()
		{
			ShapeProperties sp;
			// Selecting uses the region-capture style and quick zones the quick style. Quick zones
			// have no fill, and both selecting and quick previews are dashed.
			if (IsSelecting) sp = shapeProperties[(byte)Shape.RegionCapture];
			else sp = shapeProperties[IsQuickZone ? (byte)Shape.QuickZone : (byte)Shape.AddZone];

			Rectangle r = new Rectangle()
			{
				Stroke = sp.OutlineBrush,
				StrokeThickness = sp.BorderThickness,
			};
			if (!IsQuickZone)
				r.Fill = sp.FillBrush;
			if (IsSelecting || IsQuickZone)
				r.StrokeDashArray = dashed;

			preview = r;

			// initial value (rect starts at zero size)
			SetLocation(preview, start, false);

			this.PreviewCanvas.Children.Add(preview);
		}

		void UpdatePreview(Point pt)
		{
			if (preview == null)
				return;
			// Stretches the preview between the press point and the pointer.
			SetLocationAndSize(preview as System.Windows.Shapes.Shape, start, pt, false);
		}
		#endregion

		#region Disabling ContextMenu for the period of capturing

		protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
		{
			// A right press during a drag aborts it and flags the matching release to be
			// swallowed.
			if (IsMouseCaptured)
			{
				e.Handled = true;
				isContextMenuDisabled = true;
				AbortTool();
				return;
			}
			base.OnPreviewMouseRightButtonDown(e);
		}

		protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
		{
			if (isContextMenuDisabled)
			{
				isContextMenuDisabled = false;
				e.Handled = true;
				return;
			}
			base.OnPreviewMouseRightButtonUp(e);
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Key != Key.Escape) return;
			e.Handled = true;
			// Escape aborts any drag after the base class has handled the key.
			AbortTool();
		}
		#endregion
	}
}
