/*
 * Holds the main window's nested helper types and shared static state. Each of the three handle
 * classes places an image at a random height in its owner, then a background thread moves it right
 * in small random steps, sending each position to the window's dispatcher. When the image passes
 * the window width, the thread calls that handle's pair of stop and hide methods on the window.
 * Stop clears the loop flag and detaches the image. Static fields hold wait handles, a preview
 * queue, zoom and speed-meter tables, and a recursive tree search.
 */
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace IPSxRibbon
{
	public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
	{
		//////////////////////////////////////
		#region Private Classes
		//////////////////////////////////////
		public class MyHappyEasterHandle
		{
			/// <summary>
			/// The image height is subtracted from the random upper bound so the image fits below
			/// its top. Owner height 800 gives middle 400 and Next(-400, 100), so the top lands in
			/// 0..499. An owner under 600 high makes the bound smaller than -middle, and
			/// Random.Next then throws ArgumentOutOfRangeException.
			/// </summary>
			private const int ImageHeight = 300;
			public FrameworkElement Image { get; }

			/// <summary>
			/// Cleared by Stop on another thread; the loop reads it once per tick.
			/// </summary>
			private bool _isRunning = true;

			public MyHappyEasterHandle(FrameworkElement img)
			{
				Image = img;

				int middleHeight = (int)Helper.GetOwner(img).ActualHeight / 2;
				Random random = new Random();
				Canvas.SetTop(img, middleHeight + random.Next(-middleHeight, middleHeight - ImageHeight));

				Thread thread = new Thread(ThreadLoop);
				thread.Start();
			}

			public void Stop()
			{
				_isRunning = false;

				// Without a Panel parent, only the flag is cleared.
				if (!(Image?.Parent is Panel p))
					return;

				p.Children.Remove(Image);
				// The emptied overlay panel stops taking mouse input.
				p.IsHitTestVisible = false;
			}

			public void ThreadLoop()
			{
				var random = new Random();
				int posX = -200;
				while (_isRunning)
				{
					// Invoke blocks until the UI thread has moved the image, so every position is
					// applied before the next step.
					Instance.Dispatcher.Invoke(() =>
					{
						Canvas.SetLeft(Image, posX);
					});

					// Each roughly 8 ms tick moves the image 0 to 5 units to the right.
					posX += random.Next(0, 6);

					// The loop keeps going until _isRunning is cleared, so these calls repeat on
					// every tick past the edge until then.
					if (posX >= Instance.ActualWidth)
					{
						Instance.StopAnimEaster();
						Instance.HideExtraEaster();
					}

					Thread.Sleep(8);
				}
			}
		}

		/// <summary>
		/// Same mechanism as the handle above, but finishing calls StopAnimP and HideExtraP.
		/// </summary>
		public class MyTrickortreatHandle
		{
			private const int PumpkinHeight = 300;
			public FrameworkElement Image { get; }

			private bool _isRunning = true;

			public MyTrickortreatHandle(FrameworkElement img)
			{
				Image = img;

				int middleHeight = (int)Helper.GetOwner(img).ActualHeight / 2;
				Random random = new Random();
				Canvas.SetTop(img, middleHeight + random.Next(-middleHeight, middleHeight - PumpkinHeight));

				Thread thread = new Thread(ThreadLoop);
				thread.Start();
			}

			public void Stop()
			{
				_isRunning = false;

				if (!(Image?.Parent is Panel p))
					return;

				p.Children.Remove(Image);
				p.IsHitTestVisible = false;
			}

			public void ThreadLoop()
			{
				var random = new Random();
				int posX = -200;
				while (_isRunning)
				{
					Instance.Dispatcher.Invoke(() =>
					{
						Canvas.SetLeft(Image, posX);
					});

					posX += random.Next(0, 6);

					if (posX >= Instance.ActualWidth)
					{
						Instance.StopAnimP();
						Instance.HideExtraP();
					}

					Thread.Sleep(8);
				}
			}
		}

		/// <summary>
		/// Same mechanism, with a 253-unit image height, and finishing calls StopAnim and
		/// HideExtra.
		/// </summary>
		public class MyTartealdjoteHandle
		{
			private const int ZombieHeight = 253;
			public FrameworkElement Image { get; }

			private bool _isRunning = true;

			public MyTartealdjoteHandle(FrameworkElement img)
			{
				Image = img;

				int middleHeight = (int)Helper.GetOwner(img).ActualHeight / 2;
				Random random = new Random();
				Canvas.SetTop(img, middleHeight + random.Next(-middleHeight, middleHeight - ZombieHeight));

				Thread thread = new Thread(ThreadLoop);
				thread.Start();
			}

			public void Stop()
			{
				_isRunning = false;

				if (!(Image?.Parent is Panel p))
					return;

				p.Children.Remove(Image);
				p.IsHitTestVisible = false;
			}


			public void ThreadLoop()
			{
				var random = new Random();
				int posX = -200;
				while (_isRunning)
				{
					Instance.Dispatcher.Invoke(() =>
					{
						Canvas.SetLeft(Image, posX);
					});

					posX += random.Next(0, 6);

					if (posX >= Instance.ActualWidth)
					{
						Instance.StopAnim();
						Instance.HideExtra();
					}

					Thread.Sleep(8);
				}
			}
		}

		#endregion

		/// <summary>
		/// Initial count 1, so only one holder at a time.
		/// </summary>
		private static SemaphoreSlim _lockUpdateData = new SemaphoreSlim(1);
		/// <summary>
		/// Starts signaled, so the first WaitOne passes at once; WakeUp starts unsignaled, so a
		/// waiter blocks until Set.
		/// </summary>
		private static readonly AutoResetEvent Synch = new AutoResetEvent(true);
		private static readonly AutoResetEvent WakeUp = new AutoResetEvent(false);
		private static Thread _preview = null;

		private class PreviewItem
		{
			public IPSxCore.Settings Settings { get; }
			public ImageDefinition Image { get; }

			public PreviewItem(IPSxCore.Settings settings, ImageDefinition image)
			{
				this.Settings = settings;
				this.Image = image;
			}
		}

		private static List<PreviewItem> PreviewItems = new List<PreviewItem>();

		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		#region Zoom
		/// <summary>
		/// Index 6 is 1.0, i.e. no scaling.
		/// </summary>
		private static readonly float[] ZoomFactorTable = { 0.15f, 0.25f, 0.5f, 0.6f, 0.75f, 0.9f, 1F, 1.25F, 1.50F };

		/// <summary>
		/// The default of -1 lies outside the table; every change is forwarded to OnZoomChanged.
		/// </summary>
		public static readonly DependencyProperty ZoomIndexProperty =
			DependencyProperty.Register("ZoomIndex", typeof(int), typeof(MainWindow),
				new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
				{
					(d as MainWindow).OnZoomChanged((int)e.NewValue);
				}));

		public static readonly DependencyProperty ZoomValueProperty = DependencyProperty.Register("ZoomValue", typeof(string), typeof(MainWindow));
		#endregion
		/// <summary>
		/// Field order and types match the Win32 WINDOWPOS layout and must stay that way for
		/// marshaling.
		/// </summary>
		internal struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}

		private static readonly int[] SpeedMeterSize = new[] { 100, 150, 200, 300, 400 };
		private static int cmdCanonScannerButton = 32810;

		/// <summary>
		/// Explicit interface members that return the window's own binding collections.
		/// </summary>
		System.Windows.Input.CommandBindingCollection IHierarchicalDataClipBoardHost.CommandBindings
		{
			get
			{
				return CommandBindings;
			}
		}

		System.Windows.Input.InputBindingCollection IHierarchicalDataClipBoardHost.InputBindings
		{
			get
			{
				return InputBindings;
			}
		}

		public delegate void SetIsCreatingFct(bool value);

		/// <summary>
		/// Pre-order, depth-first, case-insensitive substring search: a node yields its own name
		/// match, then matching field values paired with the node, then its children's results. An
		/// empty search string matches every node and every field that has a value.
		/// </summary>
		private static IEnumerable<SearchControl.ResultContainer> SearchInChildren(Node node, string searchString)
		{
			if (node.Name.IndexOf(searchString, StringComparison.InvariantCultureIgnoreCase) >= 0)
				yield return new SearchControl.ResultContainer(node, node);

			// Fields of Selection nodes are never searched.
			if ((node.Item is ItemWithFields i && node.Type != ItemType.Selection) && (i.Fields is FieldCollection c))
				foreach (var f in c)
					if (f.HasValue && f.ValueAsString.IndexOf(searchString, StringComparison.InvariantCultureIgnoreCase) >= 0)
						yield return new SearchControl.ResultContainer(f, node);

			if (node.HasChildren())
				foreach (var n in node.Children)
					foreach (var result in SearchInChildren(n, searchString))
						yield return result;
		}
	}
}
