using System;
using System.Collections.Generic;
using System.Linq;

namespace IPSxCore
{
    /// <summary>
    /// A change of the batch tree's shape made by the window's commands: the operation runs when
    /// the change is made; the children of every node under the scope, as they were before and
    /// after, are kept, and undo and redo put them back.
    /// </summary>
    public abstract class TreeChange : Change
    {
        private Dictionary<Node, List<Node>> before;
        private Dictionary<Node, List<Node>> after;

        public event EventHandler Undone;

        public event EventHandler Redone;

        /// <summary>The node the change leaves the user on.</summary>
        public Node Target { get; protected set; }

        private Node scope;

        protected void Run(Node scope, Action operation)
        {
            before = Snapshot(scope);
            operation();
            after = Snapshot(scope);
        }

        /// <summary>The tree under scope as it is now; what the caller does next is what undo takes back.</summary>
        protected void Record(Node scope)
        {
            this.scope = scope;
            before = Snapshot(scope);
        }

        private static Dictionary<Node, List<Node>> Snapshot(Node scope) =>
            new[] { scope }.Concat(scope.EnumerateChildren).ToDictionary(n => n, n => n.Children.ToList());

        private static void Restore(Dictionary<Node, List<Node>> shape)
        {
            foreach (var node in shape.Keys)
                node.ClearChildren();
            foreach (var pair in shape)
                foreach (var child in pair.Value)
                    pair.Key.Insert(child, pair.Key.Children.Count, false);
        }

        public override void Undo()
        {
            if (after == null)
                after = Snapshot(scope);
            Restore(before);
            Undone?.Invoke(this, EventArgs.Empty);
        }

        public override void Redo()
        {
            Restore(after);
            Redone?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A document (a page: its document) cut in two before the node; the second part is the target.</summary>
    public class SplitChange : TreeChange
    {
        public SplitChange(Node node)
        {
            var scope = node.RealParent.RealParent ?? node.RealParent;
            Run(scope, () => Target = node.Split());
        }
    }

    /// <summary>A document or folder merged with its previous sibling (into it) or its next one (taken into it).</summary>
    public class MergeChange : TreeChange
    {
        public MergeChange(Node node, MergeChangeType type)
        {
            Run(node.RealParent, () =>
            {
                if (type == MergeChangeType.Previous)
                {
                    Target = node.GetPrevSibling();
                    Target.Merge(node);
                }
                else
                {
                    Target = node;
                    node.Merge(node.GetNextSibling());
                }
            });
        }
    }

    /// <summary>Which neighbour a document is merged with.</summary>
    public enum MergeChangeType
    {
        Previous,
        Next,
    }

    /// <summary>The nodes sorted by name under their parent.</summary>
    public class SortChange : TreeChange
    {
        public SortChange(List<Node> nodes)
        {
            var parent = nodes[0].RealParent;
            Run(parent, () =>
            {
                var sorted = nodes.Where(n => n.RealParent == parent).OrderBy(n => n.Name, new LogicalComparer()).ToList();
                var places = sorted.Select(n => n.Index).OrderBy(i => i).ToList();
                for (int i = 0; i < sorted.Count; i++)
                    parent.Insert(sorted[i], places[i], false);
            });
        }
    }

    /// <summary>The pages of a document put in the order of map (the new i-th page is the old map[i]-th); duplex ones alternate front and rear.</summary>
    public class ReorderingChange : TreeChange
    {
        private readonly string description;

        public ReorderingChange(Node document, int[] map, bool duplex, string description)
        {
            this.description = description;
            Target = document;
            Run(document, () =>
            {
                var pages = document.Children.ToList();
                for (int i = 0; i < map.Length; i++)
                {
                    document.Insert(pages[map[i]], i, false);
                    if (duplex)
                        pages[map[i]].IsFront = i % 2 == 0;
                }
            });
        }

        public override string Description => description;
    }

    /// <summary>How a stack scanned one side at a time is put back in order.</summary>
    public enum ReorderAutoModeEnum
    {
        /// <summary>All fronts, then all rears in the same order.</summary>
        Sequential,
        /// <summary>All fronts, then all rears in reverse order (the stack turned over).</summary>
        Reversed,
        /// <summary>The stack came out last page first.</summary>
        PickUp,
    }

    /// <summary>Each page's sides swapped: the front becomes the rear.</summary>
    public class SwapChange : TreeChange
    {
        private readonly List<Node> pages;

        public SwapChange(List<Node> nodes)
        {
            pages = nodes.Where(n => n.Type == ItemType.Page).ToList();
            Target = pages.FirstOrDefault();
            Run(pages[0].RealParent, () =>
            {
                foreach (var page in pages)
                    foreach (var side in page.Children.Reverse().ToList())
                        page.Insert(side, page.Children.Count, false);
                FlipSides();
            });
        }

        public override void Undo()
        {
            base.Undo();
            FlipSides();
        }

        public override void Redo()
        {
            base.Redo();
            FlipSides();
        }

        private void FlipSides()
        {
            foreach (var side in pages.SelectMany(p => p.Children))
                side.IsFront = !side.IsFront;
        }
    }

    /// <summary>Pages (an image: its page) marked attached to their document, or no longer (detach).</summary>
    public class AttachChange : Change
    {
        private readonly List<Item> pages;
        private readonly bool attach;

        public AttachChange(List<Node> nodes) : this(nodes, true)
        {
        }

        protected AttachChange(List<Node> nodes, bool attach)
        {
            this.attach = attach;
            pages = nodes.Select(n => n.Type == ItemType.Image ? n.RealParent : n).Where(n => n?.Type == ItemType.Page).Select(n => n.Item).Distinct().ToList();
            Redo();
        }

        private void Set(bool value)
        {
            foreach (var page in pages)
                page.IsAttached = value;
        }

        public override void Undo() => Set(!attach);

        public override void Redo() => Set(attach);
    }

    public class DetachChange : AttachChange
    {
        public DetachChange(List<Node> nodes) : base(nodes, false)
        {
        }
    }

    /// <summary>A page or image turned by angle degrees.</summary>
    public class RotateChange : Change
    {
        private readonly Node node;
        private readonly int angle;

        public RotateChange(Node node, int angle) : base(ChangePriority.Low)
        {
            this.node = node;
            this.angle = angle;
            Redo();
        }

        public override bool IsImageChange => true;

        public override void Undo() => Rotate(-angle);

        public override void Redo() => Rotate(angle);

        private void Rotate(int degrees)
        {
            if (node.Item is Page page)
                page.Rotate(degrees);
            else
                (node.Item as Image)?.Rotate(degrees);
        }
    }

    /// <summary>
    /// A node taken out of the tree for good (redo does it; deleting is told first), put back at
    /// its place by undo (Restored is told after).
    /// </summary>
    public class HardDeleteChange : Change
    {
        public delegate void DeleteAndRestoredEventHandler(object sender, ContainerEventArgs e);

        private readonly Node node;
        private readonly Node parent;
        private readonly int index;
        private readonly DeleteAndRestoredEventHandler deleting;

        public HardDeleteChange(Node node, DeleteAndRestoredEventHandler deleting = null)
        {
            this.node = node;
            this.deleting = deleting;
            parent = node.RealParent;
            index = node.Index;
        }

        public event DeleteAndRestoredEventHandler Restored;

        /// <summary>The output of the flow that deleted the node.</summary>
        public Node Output { get; set; }

        public override void Redo()
        {
            deleting?.Invoke(this, new ContainerEventArgs(node));
            node.Delete(true);
        }

        public override void Undo()
        {
            parent.Insert(node, index);
            Restored?.Invoke(this, new ContainerEventArgs(node));
        }
    }

    /// <summary>What the window does to nodes next (a paste), recorded before it does it: undone and redone as one step.</summary>
    public class PasteChange : TreeChange
    {
        public PasteChange(Node[] nodes, Node target)
        {
            var scope = target ?? nodes[0];
            while (scope.RealParent != null)
                scope = scope.RealParent;
            Record(scope);
        }
    }

    /// <summary>Nodes marked deleted (or restored): undo gives them back the mark they had.</summary>
    public class DeleteChange : Change
    {
        private readonly Dictionary<Node, bool> marks;
        private readonly bool deleted;

        public DeleteChange(IEnumerable<Node> nodes, bool deleted)
        {
            this.deleted = deleted;
            marks = nodes.Distinct().ToDictionary(n => n, n => n.IsDeleted);
        }

        public override void Undo()
        {
            foreach (var mark in marks)
                mark.Key.IsDeleted = mark.Value;
        }

        public override void Redo()
        {
            foreach (var node in marks.Keys)
                node.IsDeleted = deleted;
        }
    }

    /// <summary>A property of an object as it was (recorded before it is set): undo puts it back, redo sets it again.</summary>
    public class PropertyChange : Change
    {
        private readonly object target;
        private readonly System.Reflection.PropertyInfo property;
        private readonly object before;
        private object after;

        public PropertyChange(object target, string name)
        {
            this.target = target;
            property = target.GetType().GetProperty(name);
            before = property.GetValue(target);
        }

        public override void Undo()
        {
            after = property.GetValue(target);
            property.SetValue(target, before);
        }

        public override void Redo() => property.SetValue(target, after);
    }

    public static partial class UndoManager
    {
        /// <summary>The nodes are about to be marked deleted.</summary>
        public static void AddDelete(IEnumerable<Node> nodes) => Add(new DeleteChange(nodes, true));

        /// <summary>The nodes are about to be restored.</summary>
        public static void AddUndelete(IEnumerable<Node> nodes) => Add(new DeleteChange(nodes, false));

        /// <summary>The property is about to be set.</summary>
        public static void AddProperty(object target, string name) => Add(new PropertyChange(target, name));

        /// <summary>The nodes are about to be pasted (into target, or their own tree).</summary>
        public static void AddChange(Node[] nodes, Node target) => Add(new PasteChange(nodes, target));
    }
}
