/*
 * Lists image samples and keeps the list's selection in step with the current image of the nearest
 * indexing definition or, failing that, of the current project. Assigning Images pushes the
 * collection's current image into the selection, and selection changes push the chosen sample back
 * as current. A routed command renames the selected sample. Double-clicking a sample also selects
 * its first operation, or, when there are none, hides this control and shows the image viewer for
 * the sample's node.
 */
using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IPSxDesigner
{
    public partial class SampleListControl : UserControl, INotifyPropertyChanged
    {
        private ImageDefinitionCollection _images;
        public ImageDefinitionCollection Images
        {
            get { return _images; }
            set
            {
                // A null collection is stored as is, but the list's selection is left untouched in
                // that case.
                _images = value;
                if (_images != null)
                {
                    lst.SelectedValue = _images.CurrentImage;
                }
                OnPropertyChanged("Images");
            }
        }

        /// <summary>
        /// Reassigned by every constructor call, so it always refers to the list of the most
        /// recently created control.
        /// </summary>
        public static ListView CurrentListView { get; private set; }

        public SampleListControl()
        {
            InitializeComponent();

            // Pointing the data context at the control itself lets the XAML bind directly to
            // Images.
            DataContext = this;
            CurrentListView = lst;

            SetCommandBindings();
        }

        private void SetCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(Commands.RenameSample.Command, RenameSample, CanRenameSample));
        }
        private void CanRenameSample(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Keeps the rename command disabled until a row is selected.
            canExecuteRoutedEventArgs.CanExecute = lst.SelectedItem != null;
        }

        private void RenameSample(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            var sample = lst.SelectedItem as ImageDefinition;
            if (sample == null) return;

            var newName = RenameSampleControl.ShowDialog(sample.ImageName);
            // A null or empty result from the dialog leaves the existing name unchanged.
            if (!string.IsNullOrEmpty(newName))
                sample.ImageName = newName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void imagesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var image = lst.SelectedItem as ImageDefinition;
            if (image == null) return;

            // An IndexingDefinition ancestor takes precedence; the project only becomes the owner
            // for samples without one, and nothing changes when no project is open.
            var indexer = image.FindAncestorOfType<IndexingDefinition>();
            if (indexer != null)
                indexer.CurrentImage = image;
            else if (Project.Current != null)
                Project.Current.CurrentImage = image;
        }

        private void Select(SettingsCollection operations, Node node)
        {
            if (operations == null) return;

            // With at least one operation, the first is selected and the list stays visible.
            if (operations.Count > 0)
                DesignerHelper.SelectItem(operations.First());
            else
            {
                // With no operations, the list is swapped for the image viewer, and the empty
                // collection itself becomes the selected item.
                this.Visibility = Visibility.Collapsed;
                ImageViewer.Instance.Set(node, null, false, true);
                ImageViewer.Instance.Visibility = Visibility.Visible;
                DesignerHelper.SelectItem(operations);
            }
        }

        private void lst_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var imageDefinition = lst.SelectedItem as ImageDefinition;
            if (imageDefinition == null) return;

            var indexer = imageDefinition.FindAncestorOfType<IndexingDefinition>();
            if (indexer != null)
            {
                indexer.CurrentImage = imageDefinition;
                Select(indexer.Operations, imageDefinition.Image.Node);
            }
            else
            {
                var project = Project.Current;
                project.CurrentImage = imageDefinition;
                Select(project.Operations, imageDefinition.Image.Node);
            }
        }

        private void lst_Drop(object sender, DragEventArgs e)
        {

        }

        private void lst_DragEnter(object sender, DragEventArgs e)
        {

        }
    }
}
