/*
 * Code-behind for a view whose grid, Main, has a collapsible left pane. Dragging the splitter
 * resizes column 0 within limits and records the new width. Double-clicking the splitter animates
 * the pane between a 34-pixel collapsed strip and the last dragged width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.ServiceProcess;

using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using Microsoft.Win32;
using System.Media;
using WPFLocalizeExtension.Engine;
using System.Windows.Media.Animation;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectManagerControl.xaml
    /// </summary>
    public partial class ProjectManagerControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the last width set by dragging, which double-click restores; it starts at 300
        /// pixels.
        /// </summary>
        private GridLength draggedWidthLeft = new GridLength(300, GridUnitType.Pixel);

        public ProjectManagerControl()
        {
            this.InitializeComponent();
        }


        /////////////////////////////////////////////////////////////////////////
        //                              Animations                             //
        /////////////////////////////////////////////////////////////////////////

        private void AnimPanes(GridLength to, int index)
        {
            GridLengthAnimation animWidth = new GridLengthAnimation();
            animWidth.Duration = new Duration(TimeSpan.FromSeconds(0.3));
            // HoldEnd keeps the animated value in force after the animation ends, overriding later
            // local Width values until the animation is removed.
            animWidth.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
            animWidth.From = new GridLength(this.Main.ColumnDefinitions[index].ActualWidth, GridUnitType.Pixel);
            animWidth.To = to;
            this.Main.ColumnDefinitions[index].BeginAnimation(ColumnDefinition.WidthProperty, animWidth);
        }


        private void
        TaskSplitter_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            if (Application.Current.MainWindow == null)
            {
                return;
            }
            // Caps the left pane so the middle column and the right column's minimum still fit
            // with 20 pixels to spare. For example, a 1200-pixel window with a 250-pixel middle
            // column and a 400-pixel right minimum gives a cap of 530.
            this.Main.ColumnDefinitions[0].MaxWidth = Application.Current.MainWindow.ActualWidth -
                (this.Main.ColumnDefinitions[1].ActualWidth +
                  this.Main.ColumnDefinitions[2].MinWidth + 20);

            // The cap never drops below 300, and a width under 35 snaps to the collapsed 34.
            if (this.Main.ColumnDefinitions[0].MaxWidth < 300)
            {
                Main.ColumnDefinitions[0].MaxWidth = 300;
            }
            if (this.Main.ColumnDefinitions[0].Width.Value < 35)
            {
                this.Main.ColumnDefinitions[0].Width = new GridLength(34);
            }
            // Removing the held animation lets the dragged Width take effect; otherwise the last
            // double-click animation would keep overriding the splitter.
            this.Main.ColumnDefinitions[0].BeginAnimation(ColumnDefinition.WidthProperty, null);
            //backup dragged value
            draggedWidthLeft = new GridLength(this.Main.ColumnDefinitions[0].Width.Value, GridUnitType.Pixel);
        }

        private void
        TaskSplitter_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // An open pane collapses to 34. A collapsed pane reopens to the remembered width, or
            // to 300 if the remembered width is itself the collapsed 34.
            if (this.Main.ColumnDefinitions[0].Width.Value > 34)
            {
                this.AnimPanes(new GridLength(34, GridUnitType.Pixel), 0);
            }
            else if (draggedWidthLeft == new GridLength(34))
            {
                this.AnimPanes(new GridLength(300, GridUnitType.Pixel), 0);
            }
            else
            {
                AnimPanes(draggedWidthLeft, 0);
            }
        }
    }
}
