/*
 * Hosts the project tree and hands its add, remove and selection-change events to static
 * ProjectManagerHelper calls, so this control holds no tree logic itself. The constructor
 * publishes the newest instance through the static Current field before the XAML is loaded, then
 * sets the tree's selection mode and wires the three handlers. SelectedData is a plain dependency
 * property with no change callback.
 */
using System.Windows;
using System.Windows.Controls;

using RenvaVel;
using IPSxCore;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectManagerTreeControl.xaml
    /// </summary>
    public partial class ProjectManagerTreeControl : UserControl
    {
        #region  Private members

        /// <summary>
        /// Each new instance overwrites this in its constructor, so it refers to the most recently
        /// created tree control.
        /// </summary>
        public static ProjectManagerTreeControl Current;

        #endregion

        #region  Dependency Properties Methods

        public static readonly DependencyProperty SelectedDataProperty =
            DependencyProperty.Register("SelectedData", typeof(IHierarchicalData), typeof(ProjectManagerTreeControl),
                new FrameworkPropertyMetadata((IHierarchicalData)null));

        #endregion
        
        #region Constructors

        public ProjectManagerTreeControl()
        {
            Current = this;
            InitializeComponent();

            Tree.SelectionMode = SelectionModalities.Selection;

            // None of the three handlers passes its event arguments on except the selection
            // handler, which forwards them whole.
            Tree.OnAddObject += Tree_OnAddObject;
            Tree.OnRemoveObject += Tree_OnRemoveObject;
            Tree.SelectionsChanged += Tree_SelectionChanged;
        }

        /// <summary>
        /// Static, so the handler has no access to this instance; AddElement receives no sender or
        /// data.
        /// </summary>
        private static void Tree_OnAddObject(object sender, RoutedEventContainerArgs<IHierarchicalData> e)
        {
            ProjectManagerHelper.AddElement();
        }

        private static void Tree_OnRemoveObject(object sender, RoutedEventContainerArgs<IHierarchicalData> e)
        {
            ProjectManagerHelper.DeleteElement();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets selected data.
        /// </summary>
        public IHierarchicalData SelectedData
        {
            get => (IHierarchicalData)GetValue(SelectedDataProperty);
            set => SetValue(SelectedDataProperty, value);
        }

        #endregion

        private static void Tree_SelectionChanged(object sender, SelectionsChangedEventArgs e)
        {
            // The helper receives the tree's selection arguments unchanged and decides what to do
            // with them.
            ProjectManagerHelper.ChangeSelection(e);
        }
    }
}
