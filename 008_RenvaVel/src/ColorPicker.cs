/*
 * Provides the shared colour gallery data for choosing a region fill colour and forwards each new
 * choice to ImageCommands.Fill. GalleryColorData holds categories of GalleryCategoryColorData
 * items plus one selected item, with collections created lazily. ColorPicker builds a single
 * static GalleryColorData<Brush> on the first read of RegionColor, choosing a full palette or a
 * two-colour one from IsBAW, and subscribes to its PropertyChanged so that a change of
 * SelectedItem runs the fill command. Setting IsBAW discards the gallery so the next read rebuilds
 * it.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>
    /// One labelled group of gallery items; its collection is created on first read and has no
    /// setter, so bindings to it keep seeing the same instance.
    /// </summary>
    public class GalleryCategoryColorData<T> : ControlColorData
    {
        private System.Collections.ObjectModel.ObservableCollection<T> _controlDataCollection;

        /// <summary>
        /// Content tells designer serialization to write the collection's items rather than the
        /// property reference.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public System.Collections.ObjectModel.ObservableCollection<T> GalleryItemDataCollection
        {
            get
            {
                if (this._controlDataCollection == null)
                {
                    this._controlDataCollection = new System.Collections.ObjectModel.ObservableCollection<T>();
                }
                return this._controlDataCollection;
            }
        }
    }

    /// <summary>
    /// Top-level gallery: a list of categories plus the single value currently selected.
    /// </summary>
    public class GalleryColorData<T> : ControlColorData
    {
        private System.Collections.ObjectModel.ObservableCollection<GalleryCategoryColorData<T>> _controlDataCollection;

        private T _selectedItem;

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public System.Collections.ObjectModel.ObservableCollection<GalleryCategoryColorData<T>> CategoryDataCollection
        {
            get
            {
                if (this._controlDataCollection == null)
                {
                    this._controlDataCollection = new System.Collections.ObjectModel.ObservableCollection<GalleryCategoryColorData<T>>();
                }
                return this._controlDataCollection;
            }
        }

        public T SelectedItem
        {
            get
            {
                return this._selectedItem;
            }
            set
            {
                // object.Equals copes with null and value types, so assigning the current item
                // again raises no notification and therefore runs no fill.
                if (!object.Equals(value, this._selectedItem))
                {
                    this._selectedItem = value;
                    this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SelectedItem"));
                }
            }
        }
    }

    public static class ColorPicker
    {
        private static bool isBAW;

        public static bool IsBAW
        {
            get { return isBAW; }
            set {
                // Clearing data makes the next RegionColor read rebuild the gallery with the
                // palette that matches the new flag.
                isBAW = value;
                data = null;
            }
        }


        /// <summary>
        /// Reads through RegionColor, so the gallery is built first if it does not exist yet.
        /// </summary>
        public static System.Windows.Media.Brush SelectedItem
        {
            get
            {
                // The cast holds because RegionColor only ever stores a GalleryColorData<Brush>;
                // reading this property builds the gallery if needed.
                return ((GalleryColorData<System.Windows.Media.Brush>)ColorPicker.RegionColor).SelectedItem;
            }
        }

        /// <summary>
        /// Null means the gallery has not been built since start-up or since IsBAW was last set.
        /// </summary>
        public static GalleryColorData<System.Windows.Media.Brush> data;

        public static ControlColorData RegionColor
        {
            get
            {
                // The lock makes concurrent first reads build only one gallery.
                lock (_lockObject)
                {
                    if (ColorPicker.data == null)
                    {
                        string p1 = WPFLocalizeExtension.Engine.Babl.GetString("RegionColor");
                        string p2 = WPFLocalizeExtension.Engine.Babl.GetString("FillRegion");
                        // White is set in the initializer, before the handler below is attached,
                        // so the initial selection does not trigger a fill. ToolTipFooterImage is
                        // null unless the resource exists and is a Uri.
                        data = new GalleryColorData<Brush>() { ToolTipTitle = p1, ToolTipDescription = p2, ToolTipFooterImage = Application.Current.TryFindResource("QuestionImage") as Uri, SelectedItem = Brushes.White };
                        data.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);

                        // Without the flag, two categories of ten brushes each are added; with it,
                        // one category holding only white and black.
                        if(!IsBAW)
                        {
                            p1 = WPFLocalizeExtension.Engine.Babl.GetString("ThemeColor");
                            var theme_colors = new GalleryCategoryColorData<Brush>() { Label = p1 };
                            theme_colors.GalleryItemDataCollection.Add(Brushes.White);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Black);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Tan);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Navy);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.RoyalBlue);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Crimson);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Olive);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Orchid);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Aqua);
                            theme_colors.GalleryItemDataCollection.Add(Brushes.Tomato);
                            data.CategoryDataCollection.Add(theme_colors);

                            p2 = WPFLocalizeExtension.Engine.Babl.GetString("Color");
                            var basicColors = new GalleryCategoryColorData<Brush>() { Label = p2 };
                            basicColors.GalleryItemDataCollection.Add(Brushes.DarkRed);
                            basicColors.GalleryItemDataCollection.Add(Brushes.Red);
                            basicColors.GalleryItemDataCollection.Add(Brushes.Orange);
                            basicColors.GalleryItemDataCollection.Add(Brushes.Yellow);
                            basicColors.GalleryItemDataCollection.Add(Brushes.LightGreen);
                            basicColors.GalleryItemDataCollection.Add(Brushes.Green);
                            basicColors.GalleryItemDataCollection.Add(Brushes.LightBlue);
                            basicColors.GalleryItemDataCollection.Add(Brushes.Blue);
                            basicColors.GalleryItemDataCollection.Add(Brushes.DarkBlue);
                            basicColors.GalleryItemDataCollection.Add(Brushes.Purple);
                            data.CategoryDataCollection.Add(basicColors);
                        }
                        else
                        {
                            p2 = WPFLocalizeExtension.Engine.Babl.GetString("BlackAndWhite");
                            var bawcolors = new GalleryCategoryColorData<Brush>() { Label = p2 };
                            bawcolors.GalleryItemDataCollection.Add(Brushes.White);
                            bawcolors.GalleryItemDataCollection.Add(Brushes.Black);
                            data.CategoryDataCollection.Add(bawcolors);
                        }
                    }
                    return ColorPicker.data;
                }
            }
        }

        /// <summary>
        /// Initialized with the class's other static fields, before any static member can be used,
        /// so RegionColor always has a lock to take.
        /// </summary>
        static object _lockObject = new object();

        private static void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only selection changes matter; every other property notification is ignored.
            if (!string.Equals(e.PropertyName, "SelectedItem", StringComparison.Ordinal))
            {
                return;
            }
            // The only subscription is on a GalleryColorData<Brush>, so the cast holds.
            GalleryColorData<Brush> colorPair = (GalleryColorData<Brush>)sender;


            // The newly chosen brush is the command parameter.
            ImageCommands.Fill.Execute(colorPair.SelectedItem);
        }
    }
}
