/*
 * A UI Automation peer for a TreeItem row that serves the SelectionItem and ExpandCollapse
 * patterns itself and leaves other patterns to the base peer. Each pattern member reads or writes
 * the IsSelected and IsExpanded flags of the wrapped row's Item, so automation clients act on the
 * same state as the mouse handlers.
 */
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using IPSxCore;

namespace IPSxDesigner
{
    /// <summary>
    /// TreeItemAutomationPeer
    /// </summary>
    public class TreeItemAutomationPeer : FrameworkElementAutomationPeer, ISelectionItemProvider, IExpandCollapseProvider
    {
        private readonly TreeItem _treeItem;

        public TreeItemAutomationPeer(TreeItem treeItem): base(treeItem)
        {
            this._treeItem = treeItem;
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            // Returning this means the peer implements both pattern interfaces directly.
            if (patternInterface == PatternInterface.SelectionItem ||
                patternInterface == PatternInterface.ExpandCollapse)
            {
                return this;
            }
            return base.GetPattern(patternInterface);
        }

        protected override string GetClassNameCore()
        {
            return "TreeItem";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        public bool IsSelected
        {
            get { return _treeItem.Item.IsSelected; }
        }

        public IRawElementProviderSimple SelectionContainer
        {
            get { return _treeItem.SelectionContainer; }
        }

        /// <summary>
        /// Adding goes through the same SelectItem call as a plain single click, with a click count
        /// of 1.
        /// </summary>
        public void AddToSelection()
        {
            _treeItem.Item.IsSelected = true;
            Next.ItemHelper.SelectItem(_treeItem, _treeItem.Item, 1);
        }

        /// <summary>
        /// Only the flag is cleared; there is no ItemHelper call and no NodeSelection update here.
        /// </summary>
        public void RemoveFromSelection()
        {
            _treeItem.Item.IsSelected = false;
        }

        /// <summary>
        /// Select works as a toggle: on a row that is already selected it removes the row from the
        /// selection instead.
        /// </summary>
        public void Select()
        {
            if (_treeItem.Item.IsSelected)
            {
                RemoveFromSelection();
                return;
            }
            AddToSelection();
        }

        /// <summary>
        /// Only Expanded or Collapsed is reported, even for items that cannot have children.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState
        {
            get
            {
                if (!_treeItem.Item.IsExpanded)
                {
                    return ExpandCollapseState.Collapsed;
                }
                return ExpandCollapseState.Expanded;
            }
        }

        /// <summary>
        /// Expand and Collapse only set the flag; the row redraws when IsExpanded raises its change
        /// notification.
        /// </summary>
        public void Expand()
        {
            _treeItem.Item.IsExpanded = true;
        }

        public void Collapse()
        {
            _treeItem.Item.IsExpanded = false;
        }
    }
}
