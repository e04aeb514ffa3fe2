using System.Collections.Specialized;
using System.Windows.Controls;

namespace IPSxManager
{
    /// <summary>A list view that keeps its last item in view as items are added (the log viewer).</summary>
    public class AutoScrollingListView : ListView
    {
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (e.Action == NotifyCollectionChangedAction.Add && Items.Count > 0)
                ScrollIntoView(Items[Items.Count - 1]);
        }
    }
}
