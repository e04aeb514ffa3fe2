using System.Windows;
using System.Windows.Media;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    /// <summary>The navigator's dashboard node: the batches of every managed project.</summary>
    public class Dashboard : HierarchicalData
    {
        public override string DisplayName => Babl.GetString("Dashboard");
        public override ImageSource Icon => Application.Current.TryFindResource("DashboardSmallImage") as ImageSource;

        public Dashboard(ProjectManager parent)
        {
            Parent = parent;
        }

        public ObservableCollectionEx<ManagedBatch> AllBatches => ((ProjectManager)Parent).AllBatches;
    }
}
