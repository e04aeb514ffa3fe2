using System.Collections.Generic;
using CyvaTixApi;
using IPSxCore;
using IPSxDesigner;

namespace IPSxRibbon
{
    /// <summary>The window's members its other parts call and none defined, written from those calls.</summary>
    public partial class MainWindow
    {
        /// <summary>The clipboard works on the project tree's selection (the designer's items).</summary>
        public IList<IHierarchicalData> ClipboardItems => DesignerHelper.ProjectTree?.Tree.SelectedItems;
    }
}
