/*
 * Draws a collection of zones as rectangles on a canvas and keeps them in step with the zones and
 * their collection view. Assigning Zones subscribes to each zone's PropertyChanged, to the
 * collection's CollectionChanged and to the default view's CurrentChanged. Those events lead to
 * SetCurrent, Redraw and asynchronous re-reads through PageReader. Each zone gets one cached
 * Rectangle, placed by scaling its bounding rectangle with GetScale and styled from the
 * shapeProperties slot for its type. In derived controls the selected current zone is shown by a
 * single ZoneControl adorner instead of its rectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using System.Windows.Ink;
using IPSxCore;
using System.Windows.Data;
using System.Windows.Documents;

namespace RenvaVel
{
	public partial class ZonesViewerControl : UserControl
	{
	protected const double dpiBase=96.0;

		protected const double idrsToSystem = 1.0;

		/// <summary>
		/// Two units drawn, two skipped. The same collection is shared by every dashed stroke.
		/// </summary>
		private static double[] dashedValues = { 2, 2 };
		protected static DoubleCollection dashed = new DoubleCollection(dashedValues);

		/// <summary>
		/// Zone type codes that also serve as indexes into shapeProperties. Detect and Analyzing
		/// both equal 11 and so share one slot, and Count sizes the array.
		/// </summary>
		protected static class Prop
		{
			public const int Text = 0;
			public const int Graphic = 1;
			public const int Table = 2;
			public const int BarCode = 3;
			public const int HandPrinted = 4;
			public const int Patch = 5;
			public const int FingerPrint = 6;
			public const int AnchorShape = 7;
			public const int CheckMark = 8;
			public const int CheckMarkGroup = 9;
			public const int AnchorText = 10;
			public const int Detect = 11;
			public const int Analyzing = 11;
			public const int HighlightText = 12;
			public const int TextFinder = 13;
			public const int SearchText = 14;
			public const int SelectArea = 15;
			public const int Rotated = 16;
			public const int Actual = 17;
			public const int Temporary = 18;
			public const int Count = 19;
		}

		/// <summary>
		/// The slots are filled only in SetDefaultDrawingAttributes, which runs on Loaded or at the
		/// first drawn rectangle, whichever comes first. Until then every slot is null.
		/// </summary>
		internal readonly ShapeProperties[] shapeProperties = new ShapeProperties[Prop.Count];
		private System.Windows.Media.Color textColor;

		/// <summary>
		/// Holds one visual per zone. Clear does not empty it, so Redraw reuses the same Rectangle
		/// and only re-adds it to the canvas.
		/// </summary>
		private Dictionary<Zone, FrameworkElement> visuals = new Dictionary<Zone, FrameworkElement>(20);
		protected ZoneCollection zones;
		protected Zone current;
		private static object backupValue;
		private ICollectionView view;
		/// <summary>
		/// Replaced in the constructor by CreateAdorner, which also puts it on the canvas.
		/// </summary>
		private  ZoneControl adorner = new ZoneControl(null);
		private Window owner;

		public ZonesViewerControl()
		{
			this.InitializeComponent();
			// Needs ZoneCanvas from InitializeComponent. Clear below then empties the canvas and
			// re-adds the collapsed adorner as its only child.
			this.CreateAdorner(null);
			SimpleDropHelper.SetIsDroppable(this, true);
			this.Loaded += new System.Windows.RoutedEventHandler(this.OnLoaded);
			this.SetCommandBindings();
			this.Clear();
		}

		private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
		{
			this.SetDefaultDrawingAttributes();
			// Detached after the first run so that a later Loaded does not rebuild the brushes.
			this.Loaded -= new System.Windows.RoutedEventHandler(this.OnLoaded);
		}

		public void ClearPreview()
		{
		}

		private void Clear()
		{
			this.ZoneCanvas.Children.Clear();
			if (this.adorner != null)
			{
				this.adorner.Visibility = System.Windows.Visibility.Collapsed;
				this.ZoneCanvas.Children.Add(this.adorner);
			}
		}

		public Window Owner
		{
			get
			{
				return this.GetOwner();
			}
		}

		public Window GetOwner()
		{
			// Caches the first non-null result. While Helper.GetOwner returns null, the lookup is
			// repeated on each call.
			if (this.owner == null)
			{
				this.owner = Helper.GetOwner(this);
			}
			return this.owner;
		}

		protected void IsReady(object sender, CanExecuteRoutedEventArgs e)
		{
			// CanExecute handler: commands are disabled while PageReader has a pending read.
			e.CanExecute = !PageReader.Instance.HasPending;
		}

		protected virtual void OnSetZones()
		{
		}

		public ZoneCollection  Zones
		{
			get
			{
				return this.zones;
			}
			set
			{
				// Assigning the same collection again does nothing, so handlers are never attached
				// twice.
				if (value == zones)
				{
					return;
				}
				if (this.zones != null)
				{
					foreach (Zone zone in this.zones)
					{
						zone.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdate);
					}
					this.zones.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.OnRedrawZones);
					if (this.view != null)
					{
						this.view.CurrentChanged -= new EventHandler(this.OnCurrentChanged);
					}
				}
				this.zones =  value;
				this.DataContext = value;
				backupValue = null;
				// With current reset to null, SetCurrent below treats the zone already flagged
				// IsSelected in the new collection as a change, selecting and redrawing it.
				// Passing false leaves the view's position alone. If no zone is flagged, nothing
				// is selected.
				this.current = null;
				if (value != null)
				{
					foreach (Zone zone in this.zones)
					{
						zone.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdate);
					}
					this.zones.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.OnRedrawZones);

					Zone last= zones.FirstOrDefault(z=>z.IsSelected);
					this.view = CollectionViewSource.GetDefaultView(this.zones);
					if (this.view != null)
					{
						this.view.CurrentChanged += new EventHandler(this.OnCurrentChanged);
					}
					this.SetCurrent(last,false);
				}
				this.OnSetZones();
				// OnSetZones lets subclasses react before the full redraw.
				this.RedrawZones();
			}
		}

		public Zone Current
		{
			get
			{
				return this.current;
			}
			set
			{
				this.SetCurrent(value);
			}
		}

	/// <summary>
	/// Multiplies by 0.96, so (100, 250) becomes (96, 240).
	/// </summary>
	protected System.Windows.Point GetFromCentiInch(int x, int y)
		{
			const double dpf = 0.96;

			return new System.Windows.Point(x * dpf, y * dpf);
		}

		protected System.Windows.Point GetFromCentiInch(System.Windows.Point position)
		{
			const double dpf = 0.96;

			return new System.Windows.Point(position.X * dpf, position.Y * dpf);
		}

		protected IPSxCore.IpsRect GetCentiInch(System.Windows.Point start, System.Windows.Point end)
		{
			// This is the reciprocal of 0.96, so 96 maps back to 100. Each corner is passed Y
			// before X, the same order GetRect uses.
			const double dpf = 1.0416666666666666666666666666667;
			return new IpsRect(Convert.ToInt32(start.Y * dpf), Convert.ToInt32(start.X * dpf), Convert.ToInt32(end.Y * dpf),
				Convert.ToInt32(end.X * dpf));
		}

		/// <summary>
		/// Returns canvas units per IpsPoint unit, which is the resolution divided by 100.
		/// PageReader's Resolution is used when it is at least 1; otherwise 200 is used. So 300
		/// gives 3.0, while 0 or 0.5 give 2.0.
		/// </summary>
		private double GetScale()
		{
			const double ddDpi = 200.0;
			double resolution = ddDpi;

			if (IPSxCore.PageReader.Instance.Resolution > 0)
				resolution = IPSxCore.PageReader.Instance.Resolution;

			if (resolution < 1.0)
				resolution = ddDpi;

			return resolution / (idrsToSystem * 100.0);
		}
		
		protected IpsPoint GetPoint(System.Windows.Point position)
		{
			// Divides by the scale: at resolution 300, (600, 900) becomes (200, 300).
			// Convert.ToInt32 rounds halves to the nearest even number.
			double dpf = 1.0 / GetScale();
			return new IpsPoint(Convert.ToInt32(position.X * dpf), Convert.ToInt32(position.Y * dpf));
		}

		protected IpsRect GetRect(System.Windows.Point start, System.Windows.Point end)
		{
			double dpf = 1.0 / GetScale();
			// Only the start corner is clamped: negative start coordinates become 0 before
			// scaling.
			if (start.X < 0)
			{
				start.X = 0;
			}
			if (start.Y < 0)
			{
				start.Y = 0;
			}
			return new IpsRect(Convert.ToInt32(start.Y * dpf), Convert.ToInt32(start.X * dpf), Convert.ToInt32(end.Y * dpf),
				Convert.ToInt32(end.X * dpf));
		}

		protected System.Windows.Rect GetRectFromIps(IpsRect rect)
		{
			// A Rect built from two points takes the smaller coordinates as its location, so
			// corners given in either order still yield a valid rectangle.
			return new System.Windows.Rect(this.GetPointFromIps(rect.Left, rect.Top), this.GetPointFromIps(rect.Right, rect.Bottom));
		}

		protected System.Windows.Vector GetVectorFromIdrs(int offsetX, int offsetY)
		{
			double scale = GetScale();
			return new System.Windows.Vector(offsetX * scale, offsetY * scale);
		}

		protected System.Windows.Point GetPointFromIdrs(int x, int y)
		{
			double scale = GetScale();
			return new System.Windows.Point(x * scale, y * scale);
		}

		protected System.Windows.Point GetPointFromIdrs(uint x, uint y)
		{
			double scale = GetScale();
			return new System.Windows.Point(x * scale, y * scale);
		}

		protected System.Windows.Point GetPointFromIps(int x, int y)
		{
			double scale = GetScale();
			return new System.Windows.Point(x * scale, y * scale);
		}

		protected System.Windows.Rect GetRectFromIdrs(System.Windows.Int32Rect rect)
		{
			// X and Y are scaled into a position, and Width and Height into a size vector by the
			// same factor.
			return new System.Windows.Rect(this.GetPointFromIdrs(rect.X, rect.Y), this.GetVectorFromIdrs(rect.Width, rect.Height));
		}

		/// <summary>
		/// Builds fill, hatch and outline brushes for one slot from the zone type, all through
		/// ZoneColorConverterExtension.
		/// </summary>
		private void CreateProperty(int prop, byte zoneType)
		{
			this.shapeProperties[prop] = new ShapeProperties
			{
				FillBrush = ZoneColorConverterExtension.GetBrush(zoneType, ColorModifier.None, false),
				HatchBrush = ZoneColorConverterExtension.GetBrush(zoneType, ColorModifier.Hatch, false),
				OutlineBrush = ZoneColorConverterExtension.GetBrush(zoneType, ColorModifier.Outline, false)
			};
		}

		/// <summary>
		/// Assigns every slot from 0 to 18. Table and FingerPrint hold the same object as Text, so
		/// a change made through one shows in all three.
		/// </summary>
		private void SetDefaultDrawingAttributes()
		{
			CreateProperty(Prop.Text, 0);
			CreateProperty(Prop.Graphic, 1);
			this.shapeProperties[Prop.Table] = this.shapeProperties[Prop.Text];

			CreateProperty(Prop.BarCode, 3);
			this.shapeProperties[Prop.FingerPrint] = this.shapeProperties[Prop.Text];
			CreateProperty(Prop.AnchorShape, 7);
			CreateProperty(Prop.AnchorText, 10);

			this.shapeProperties[Prop.Detect] = new ShapeProperties
			{
				OutlineColor = System.Windows.Media.Color.FromArgb(160, 0, 151, 166),
				BorderThickness = 2
			};

			// This replaces the object assigned just above, so Detect, and Analyzing with the same
			// index, share Text's properties.
			this.shapeProperties[Prop.Detect] /* == (int)Prop.Analyzing*/ = this.shapeProperties[Prop.Text];

			this.shapeProperties[Prop.HighlightText] = new ShapeProperties()
			{
				FillColor = System.Windows.Media.Color.FromArgb(128, 255, 255, 0),
				BorderThickness = 0
			};
			this.shapeProperties[Prop.SearchText] = new ShapeProperties
			{
				FillColor = System.Windows.Media.Color.FromArgb(160, 100, 100, 100),
				BorderThickness = 0
			};
			this.shapeProperties[Prop.SelectArea] = new ShapeProperties
			{
				OutlineColor = System.Windows.Media.Color.FromRgb(184, 197, 211),
				BorderThickness = 2
			};

			this.shapeProperties[Prop.Rotated] = new ShapeProperties
			{
				FillColor = Color.FromArgb(80, 185, 221, 107),
				OutlineColor = Color.FromArgb(160, 72, 200, 87),
			};

			shapeProperties[Prop.Actual] = new ShapeProperties
			{
				FillColor = Color.FromArgb(128, 255, 255, 0),
				OutlineColor = Color.FromArgb(160, 255, 255, 0),
				BorderThickness = 1
			};

			// The outline colour is the opaque form of the Text type's colour. UpdateRectangle
			// applies the dashed, 4-thick stroke for temporary zones itself.
			this.shapeProperties[Prop.Temporary] = new ShapeProperties
			{
				FillColor = Colors.Transparent,
				OutlineColor = ZoneColorConverterExtension.GetColor(Prop.Text, RenvaVel.ColorModifier.Opaque),
				BorderThickness = 4
			};

			this.CreateProperty(Prop.CheckMark, 8);
			this.CreateProperty(Prop.CheckMarkGroup, 9);
			this.CreateProperty(Prop.TextFinder, 13);
			this.CreateProperty(Prop.Patch, 5);
			this.CreateProperty(Prop.HandPrinted, 4);
		}


		/// <summary>
		/// Sets the InkCanvas or the Canvas Left and Top attached properties, depending on which
		/// panel hosts the element. A null element is ignored.
		/// </summary>
		public static void SetLocation(System.Windows.UIElement element, System.Windows.Point position, bool isInkCanvas = false)
		{
			if (element == null)
			{
				return;
			}
			if (isInkCanvas)
			{
				InkCanvas.SetLeft(element, position.X);
				InkCanvas.SetTop(element, position.Y);
				return;
			}
			Canvas.SetLeft(element, position.X);
			Canvas.SetTop(element, position.Y);
		}

		public static void SetLocationAndSize(Shape shape, System.Windows.Point start, System.Windows.Point end, bool isInkCanvas = false)
		{
			if (shape == null)
			{
				return;
			}
			// The corners may come in any order: start (50, 80) and end (10, 20) give location
			// (10, 20) and size 40 by 60.
			System.Windows.Point point = new System.Windows.Point(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y));
			ZonesViewerControl.SetLocation(shape, point, isInkCanvas);
			shape.Width = Math.Abs((double)(end.X - start.X));
			shape.Height = Math.Abs((double)(end.Y - start.Y));
		}


		/// <summary>
		/// Moves the selection from the current zone to zone, clearing and setting IsSelected and
		/// redrawing both. Passing the current zone again does nothing, and passing null only
		/// deselects.
		/// </summary>
		public void SetCurrent(Zone zone, bool isRereshView = true)
		{
			if (zone == this.current)
			{
				return;
			}
			// With no collection yet, this adopts the Zones of the zone's parent Settings without
			// subscribing to their events.
			if ((zone != null) && (this.zones == null))
			{
				Settings settings = zone.Parent as Settings;
				if (settings != null)
				{
					this.zones = settings.Zones;
				}
			}
			Zone previousZone = this.current;
			this.current = zone;
			if (previousZone != null)
			{
				previousZone.IsSelected = false;
				Redraw(previousZone);
			}
			if (zone != null)
			{
				zone.IsSelected = true;
				// Starts an asynchronous read of the new selection when it is neither being read
				// nor already read and SelectText is on.
				if (!zone.IsReading && !zone.IsRead() && SystemVariables.SelectText)
				{
					PageReader.Instance.UpdateAsync(zone, this.Dispatcher, false);
				}
				// Callers reacting to the view's own CurrentChanged pass false, so the view is not
				// moved again in response to itself.
				if (isRereshView && (view != null))
				{
					view.MoveCurrentTo(zone);
				}
				Redraw(current);
			}
		}

		/// <summary>
		/// Queues a Redraw on the dispatcher unless the zone is being edited.
		/// </summary>
		private void OnRedraw(Zone zone)
		{
			if (!zone.IsEditing)
			{
				this.Dispatcher.BeginInvoke(new Action<Zone>(Redraw), zone);
			}
		}

		/// <summary>
		/// Ignores changes raised while the zone is refreshing or with no property name. A change
		/// to Settings, or to any property whose name starts with Anchor or CheckMark, triggers an
		/// asynchronous re-read of that zone.
		/// </summary>
		private void OnUpdate(object sender, PropertyChangedEventArgs e)
		{
			Zone zone = sender as Zone;
			if (zone.IsRefreshing)
				return;

			string name = e.PropertyName;

			if (string.IsNullOrEmpty(name))
				return;

			if (name.Equals("Settings") || name.StartsWith("Anchor") || name.StartsWith("CheckMark"))

			{
				PageReader.Instance.UpdateAsync(zone, this.Dispatcher, true);
			}
		}

		private void SetCommandBindings()
		{
			this.CommandBindings.Add(new CommandBinding(ZoneCommands.ShowValue, new ExecutedRoutedEventHandler(this.OnShowValue)));
		}

		/// <summary>
		/// Subclass hook called before the full redraw that follows a collection Reset; it is empty
		/// here.
		/// </summary>
		protected virtual void ClearSelection(bool isDrawing )
		{

		}

		/// <summary>
		/// Scrolls the visual of the current zone into view. Redraw passes null when the adorner's
		/// zone is removed, and that is ignored.
		/// </summary>
		protected virtual void OnCurrentChanged (FrameworkElement element)
		{
			if (element != null)
			{
				element.BringIntoView();
			}
		}

		protected void OnCurrentChanged(object sender, EventArgs e)
		{
			// Runs when the view's current item changes. An item that is not a Zone deselects.
			this.SetCurrent(this.view.CurrentItem as Zone, false);
		}

		/// <summary>
		/// Places and styles r from the zone's bounding rectangle. zone.Type indexes
		/// shapeProperties directly, so it must lie between 0 and 18.
		/// </summary>
		private void UpdateRectangle(Rectangle r, Zone zone)
		{
			IpsRect bounding = zone.BoundingRect;
			System.Windows.Rect rect = this.GetRectFromIps(bounding);

			ZonesViewerControl.SetLocation(r, rect.Location);
			// Fills the slots now if Loaded has not yet done so.
			if (this.shapeProperties[Prop.Text] == null)
			{
				this.SetDefaultDrawingAttributes();
			}
			ShapeProperties properties = this.shapeProperties[zone.Type];
			r.Width = rect.Width;
			r.Height = rect.Height;

			// A temporary zone gets a transparent fill and a dashed stroke 4 thick. Defined zones
			// get a solid fill with a solid stroke, and undefined ones a hatched fill with a
			// dashed stroke.
			if (zone.IsTemporary)
			{
				properties = this.shapeProperties[Prop.Temporary];
				r.Fill = System.Windows.Media.Brushes.Transparent;
				r.StrokeDashArray = ZonesViewerControl.dashed;
				r.StrokeThickness = 4;
			}
			else
			{
				if (zone.IsDefined)
				{
					r.Fill = properties.FillBrush;
					r.StrokeDashArray = null;
				}
				else
				{
					r.Fill = properties.HatchBrush;
					r.StrokeDashArray = ZonesViewerControl.dashed;
				}
			}
			r.Stroke = properties.OutlineBrush;

			// Check marks sit below the default z-index of 0, and check mark groups lower still at
			// -2, so a group's rectangle draws beneath its marks.
			if (zone.Type == Prop.CheckMark)
			{
				System.Windows.Controls.Panel.SetZIndex(r, -1);
				return;
			}
			if (zone.Type == Prop.CheckMarkGroup)
			{
				System.Windows.Controls.Panel.SetZIndex(r, -2);
			}
		}

		/// <summary>
		/// Z-index 100 keeps the adorner above the zone rectangles. It accepts drops like they do.
		/// </summary>
		private void CreateAdorner(Zone zone)
		{
			this.adorner = new ZoneControl(zone)
			{
				Visibility = System.Windows.Visibility.Collapsed
			};
			SimpleDropHelper.SetIsDroppable(this.adorner, true);
			this.ZoneCanvas.Children.Add(this.adorner);
			System.Windows.Controls.Panel.SetZIndex(this.adorner, 100);
		}

		/// <summary>
		/// Brings one zone's visual in line with its state. A zone that is hidden, has no
		/// collection or is no longer in it loses its rectangle, and the adorner too if it was
		/// showing that zone. Any other zone has its rectangle created or re-added if needed and
		/// then restyled, unless the adorner takes its place.
		/// </summary>
		public void Redraw(Zone zone)
		{
		FrameworkElement element;

		bool isRemoved = (zone.IsHidden) || this.zones == null || !this.zones.Contains(zone);
		if (this.visuals.TryGetValue(zone, out element))
			{
				if (isRemoved)
				{
					// remove visual
					this.visuals.Remove(zone);

					// When the rectangle is already off the canvas, returning here also skips
					// hiding the adorner below.
					if (!this.ZoneCanvas.Children.Contains(element))
						return;
					this.ZoneCanvas.Children.Remove(element);
				}
			}

			if (isRemoved)
			{
				if (this.adorner != null && zone == this.adorner.Zone)
				{
					this.adorner.Visibility = System.Windows.Visibility.Collapsed;
					// Null means no element needs to be brought into view.
					this.OnCurrentChanged(null);
				}
				return;
			}

			// A new rectangle starts collapsed and is made visible only after UpdateRectangle has
			// placed and sized it.
			if (element == null)
			{
				// new visual
				element = new Rectangle { DataContext = zone, Visibility = System.Windows.Visibility.Collapsed };
				SimpleDropHelper.SetIsDroppable(element, true);
				this.visuals.Add(zone, element);
			}

			// After Clear, cached rectangles have no parent again and are re-added here.
			if (element.Parent == null)
			{
				// add to canvas if not already added
				int index = zone.Index;
				// The zone's Index is the insertion point when it lies within the current child
				// count. Otherwise the rectangle is appended, so Index 3 with 2 children appends.
				if (index < 0 || index >= this.ZoneCanvas.Children.Count)
				{
					this.ZoneCanvas.Children.Add(element);
				}
				else
				{
					this.ZoneCanvas.Children.Insert(index, element);
				}
			}

			// Only derived controls replace the selected current zone's rectangle with the
			// adorner. The base class always draws rectangles.
			if (this.GetType() != typeof(ZonesViewerControl) && (zone == this.current  && zone.IsSelected))
			{
				element.Visibility = System.Windows.Visibility.Collapsed;
				if (this.adorner == null)
				{
					CreateAdorner(zone);
				}
				else
				{
					adorner.Zone = zone;
				}
				adorner.Visibility = System.Windows.Visibility.Visible;
				

				OnCurrentChanged(adorner);
				return;
			}
			// The adorner was showing this zone but should no longer, so MoveCtrlValueBellow runs
			// and the adorner is hidden.
			if (adorner  != null && zone == adorner.Zone)
			{
				adorner.MoveCtrlValueBellow();
				adorner.Visibility = System.Windows.Visibility.Collapsed;
			}

			this.UpdateRectangle((Rectangle)element , zone);
			element.Visibility = System.Windows.Visibility.Visible;
			this.UpdateLayout();
		}

		/// <summary>
		/// Full redraw: empties the canvas but keeps the cached rectangles, then redraws each zone.
		/// When called from another thread it re-posts itself to the UI thread and returns at once.
		/// </summary>
		public void RedrawZones()
		{
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action(() => this.RedrawZones()));
				return;
			}

			Clear();
			if (Zones == null || Zones.Count == 0)
				return;

			try
			{
				foreach (Zone zone in Zones)
				{
					this.Redraw(zone);
				}
			}
			catch (System.InvalidOperationException)
			{
				// Collection changed while enumerating. We'll just exit here, and display the update next cycle.
			}
		}

		/// <summary>
		/// Redraws only the given zones, without clearing the canvas. Zones no longer in the
		/// collection lose their rectangles.
		/// </summary>
		public void RedrawZones(IEnumerable<Zone> zones)
		{
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action(() => this.RedrawZones(zones)));
				return;
			}
			try
			{

				foreach (Zone zone in zones)
				{
					this.Redraw(zone);
				}
			}
			catch (System.InvalidOperationException)
			{
				// Collection changed while enumerating. We'll just exit here, and display the update next cycle.
			}
		}

		/// <summary>
		/// A Reset causes a full redraw. Otherwise old items are unsubscribed and redrawn, which
		/// removes them since they are no longer contained. New items are drawn and then
		/// subscribed.
		/// </summary>
		protected void OnRedrawZones(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				this.ClearSelection(false);
				this.RedrawZones();
			}
			else
			{
				if (e.OldItems != null)
				{
					foreach (Zone zone in e.OldItems)
					{
						zone.PropertyChanged -= new PropertyChangedEventHandler(this.OnUpdate);
					}
					this.RedrawZones(e.OldItems.Cast<Zone>());
				}
				if (e.NewItems != null)
				{
					this.RedrawZones(e.NewItems.Cast<Zone>());
					foreach (Zone zone in e.NewItems)
					{
						zone.PropertyChanged += new PropertyChangedEventHandler(this.OnUpdate);
					}
				}
			}
		}

		/// <summary>
		/// Opens the settings editor for the current zone, or does nothing when there is none.
		/// </summary>
		protected void OnEdit(object sender, System.Windows.RoutedEventArgs e)
		{
			Zone zone = this.Current;
			if (zone != null)
			{
				ZoneProperties.Edit(zone, "Edit settings", this.Owner);
			}
		}




		protected void OnShowValue(object sender, System.Windows.RoutedEventArgs e)
		{
			Zone zone = this.Current;
			if (zone != null)
			{
				ZoneProperties.ShowValue(zone, "Show value", Owner);
			}
		}

		/// <summary>
		/// Tab, with or without modifier keys, selects the next zone. Marking the event handled
		/// keeps Tab from moving keyboard focus.
		/// </summary>
		protected override  void OnPreviewKeyDown(KeyEventArgs e)
		{
			if (e.Key == Key.Tab)
			{
				if (this.zones == null)
				{
					return;
				}
				int index=-1;
				if (this.current !=null )
				{
					index = current.Index;
				}
				// With no current zone the index starts at -1, so position 0 is asked for. Current
				// Index 4 asks for 5. If GetAt returns null, the first zone is chosen.
				Zone zone = ZoneCollection.GetAt(zones, index+ 1, true);
				if (zone == null)
				{
					zone=zones.FirstOrDefault();
				}
				SetCurrent(zone);
				e.Handled = true;
			}
		}
	}
}
