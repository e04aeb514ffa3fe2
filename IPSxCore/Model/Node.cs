using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace IPSxCore
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs args);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(Node node, NodeEvent nodeEvent)
        {
            Node = node;
            Event = nodeEvent;
        }

        public Node Node { get; }

        public NodeEvent Event { get; }
    }

    /// <summary>
    /// A node of the document tree of a capture project: root → batch → (folder →) document →
    /// page → image sides. The node holds the place in the tree (parent, children, order, flags);
    /// its Item holds the content (fields, image file). Master is the tree of the open project,
    /// StealthMaster the batches scanned out of sight, Pending the nodes waiting to be inserted.
    /// </summary>
    public partial class Node : INotifyPropertyChanged
    {
        public static Node Master { get; } = new Node(ItemType.Root, "Root");

        public static Node StealthMaster { get; } = new Node(ItemType.Root, "Stealth") { Stealth = true };

        public static Node Pending { get; } = new Node(ItemType.Root, "Pending");

        /// <summary>Every node event of every tree.</summary>
        public static event NodeEventHandler NodeEventHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly ObservableCollection<Node> children = new ObservableCollection<Node>();
        private Item item;
        private ItemType type;
        private string name;
        private bool isDeleted;
        private bool isExpanded;
        private bool isSelected;

        public Node()
        {
        }

        public Node(ItemType type, string name)
        {
            this.type = type;
            this.name = name;
        }

        public Node(Item item)
        {
            Item = item;
            type = item.Type;
            name = item.Name;
        }

        public static void RaiseNodeEvent(object sender, NodeEventArgs args)
        {
            NodeEventHandler?.Invoke(sender, args);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Identity and content

        /// <summary>The content of the node; setting it links the item back to this node.</summary>
        public Item Item
        {
            get => item;
            set
            {
                item = value;
                if (item != null)
                    item.Node = this;
                OnPropertyChanged("Item");
            }
        }

        public ItemType Type
        {
            get => type;
            set
            {
                type = value;
                OnPropertyChanged("Type");
            }
        }

        public string TypeName => Item is ItemWithFields withFields && withFields.IndexingType != null ? withFields.IndexingType.Name : Type.ToString();

        public Guid Id => Item?.Guid ?? Guid.Empty;

        public Guid ParentId => RealParent?.Id ?? Guid.Empty;

        public string Name
        {
            get => name;
            set
            {
                if (name == value) return;
                name = value;
                IsRenamed = true;
                if (Item != null) Item.Name = value;
                OnPropertyChanged("Name");
                OnPropertyChanged("DisplayName");
            }
        }

        public string DisplayName => Name;

        public string RealDisplayName => string.IsNullOrEmpty(Name) ? Type.ToString() : Name;

        /// <summary>The folder path of the node below the root ("Batch 1\Document 2" on Windows), joined as file paths are.</summary>
        public string Path => string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), GetRealAncestors(ItemType.Root).Reverse().Skip(1).Select(n => n.Name).Concat(new[] { Name }));

        public int Counter { get; set; }

        public NodeColor Color { get; set; }

        private ImageType? imageType;

        /// <summary>The kind of the node's image: as set (the file kind after processing), else read from the image.</summary>
        public ImageType ImageType
        {
            get => imageType ?? (Item as Image)?.ImageType ?? GetBestImage()?.ImageType ?? ImageType.Unknown;
            set
            {
                imageType = value;
                OnPropertyChanged("ImageType");
            }
        }

        public bool IsBitonal => ImageType == ImageType.Bitonal;

        public bool IsGrayscale => ImageType == ImageType.Grayscale;

        public bool IsTrueColor => ImageType == ImageType.Color;

        public int OrientationInDegrees
        {
            get => (Item as Image)?.Orientation ?? (GetBestImage()?.Orientation ?? 0);
            set => (Item as Image)?.SetOrientation(value);
        }

        #endregion

        #region Tree

        public ObservableCollection<Node> Children => children;

        public Node RealParent { get; private set; }

        /// <summary>The parent as shown: the root of a tree is no one's child.</summary>
        public Node Parent => RealParent;

        public int ChildCount => children.Count;

        public int Index => RealParent?.children.IndexOf(this) ?? -1;

        public bool IsRoot => RealParent == null;

        public bool HasChildren() => children.Count > 0;

        public bool HasSelectedChildren() => children.Any(c => c.IsSelected || c.HasSelectedChildren());

        /// <summary>Every node below this one, depth first, in order.</summary>
        public IEnumerable<Node> EnumerateChildren
        {
            get
            {
                foreach (var child in children)
                {
                    yield return child;
                    foreach (var grandChild in child.EnumerateChildren)
                        yield return grandChild;
                }
            }
        }

        /// <summary>The siblings that follow node under this node.</summary>
        public IEnumerable<Node> EnumerateAfter(Node node)
        {
            var index = children.IndexOf(node);
            return index < 0 ? Enumerable.Empty<Node>() : children.Skip(index + 1);
        }

        /// <summary>Whether a node of the given kind may be a child of this one.</summary>
        public bool CanContains(ItemType childType)
        {
            switch (Type)
            {
                case ItemType.Root:
                    return childType == ItemType.Batch || childType == ItemType.Folder || childType == ItemType.Document;
                case ItemType.Batch:
                case ItemType.Folder:
                    return childType == ItemType.Folder || childType == ItemType.Document || childType == ItemType.FingerprintedDocument
                        || childType == ItemType.Separator || childType == ItemType.Page;
                case ItemType.Document:
                case ItemType.FingerprintedDocument:
                    return childType == ItemType.Page || childType == ItemType.Separator;
                case ItemType.Page:
                    return childType == ItemType.Image;
                default:
                    return false;
            }
        }

        /// <summary>Adds node as the last child.</summary>
        public Node Add(Node node)
        {
            return Insert(node, children.Count);
        }

        /// <summary>Adds a new node holding item under this one, with the given name.</summary>
        public Node Add(Item newItem, ItemType itemType, string itemName)
        {
            var node = new Node(itemType, itemName);
            node.Item = newItem;
            if (newItem != null)
            {
                newItem.Type = itemType;
                newItem.Name = itemName;
            }
            return Add(node);
        }

        /// <summary>Adds node right after the child after (last when after is not a child).</summary>
        public Node AddAfter(Node node, Node after, bool raise = true)
        {
            return Insert(node, ModelCollections.IndexAfter(children, after), raise);
        }

        /// <summary>
        /// Puts node at index among the children, taking it out of its former parent first (so it
        /// also moves a node within the tree), and raises Inserted; a node new to a tree in sight
        /// (no stealth node above it) also raises Added.
        /// </summary>
        public Node Insert(Node node, int index, bool raise = true)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));
            for (var ancestor = this; ancestor != null; ancestor = ancestor.RealParent)
                if (ancestor == node) throw new InvalidOperationException("A node can't be moved under itself.");
            var former = node.RealParent;
            if (former != null)
            {
                var formerIndex = former.children.IndexOf(node);
                former.children.RemoveAt(formerIndex);
                if (former == this && formerIndex < index) index--;
            }
            index = Math.Max(0, Math.Min(index, children.Count));
            node.RealParent = this;
            children.Insert(index, node);
            if (raise)
                RaiseNodeEvent(this, new NodeEventArgs(node, NodeEvent.Inserted));
            if (raise && former == null && GetRealAncestors(ItemType.Root).Prepend(this).All(n => !n.Stealth))
                RaiseNodeEvent(this, new NodeEventArgs(node, NodeEvent.Added));
            return node;
        }

        /// <summary>Takes node out of this node's children (nothing is deleted on disk).</summary>
        public bool Remove(Node node)
        {
            if (!children.Remove(node)) return false;
            node.RealParent = null;
            return true;
        }

        /// <summary>Empties the tree below this node and drops the selection of the nodes taken out.</summary>
        public void Clear()
        {
            ClearChildren();
            NodeSelection.Reload();
        }

        public void ClearChildren()
        {
            foreach (var child in children)
                child.RealParent = null;
            children.Clear();
        }

        /// <summary>
        /// Drops children: with deleted, only those marked deleted (at any depth); with empty, also
        /// the folders and documents left without pages.
        /// </summary>
        public void CleanUpChildren(bool deleted = false, bool empty = false)
        {
            if (!deleted && !empty)
            {
                ClearChildren();
                return;
            }
            foreach (var child in children.ToList())
            {
                if (deleted && child.IsDeleted)
                {
                    Remove(child);
                    continue;
                }
                child.CleanUpChildren(deleted, empty);
                if (empty && child.IsFolderOrDocument && !child.HasChildren())
                    Remove(child);
            }
        }

        /// <summary>Builds the child nodes of the item's image sides (a page's front and rear images).</summary>
        public void CreateChildren()
        {
            if (Item is Page page)
                foreach (var image in page.Images.Where(i => i.Node == null))
                    Add(new Node(image));
        }

        public void DeleteChildren(IEnumerable<Node> nodes)
        {
            foreach (var node in nodes.ToList())
                if (node.RealParent == this) node.Delete(false);
        }

        /// <summary>
        /// Moves this node to index under target (the documents of a batch, the pages of a
        /// document). Fails when target can't hold this kind of node.
        /// </summary>
        public void Move(Node target, int index)
        {
            if (!target.CanContains(Type))
                throw new InvalidOperationException(Type + " can't be moved into " + target.Type);
            IsMoving = true;
            try
            {
                target.Insert(this, index);
            }
            finally
            {
                IsMoving = false;
            }
        }

        /// <summary>
        /// Appends the children of other to this node and removes other from the tree (merging
        /// two documents keeps the first one's fields and all pages in order).
        /// </summary>
        public void Merge(Node other)
        {
            if (other == null || other == this) return;
            foreach (var child in other.children.ToList())
                Insert(child, children.Count, false);
            other.RealParent?.Remove(other);
        }

        /// <summary>
        /// Cuts this node's parent in two before this node: this node and the ones after it go
        /// into a new sibling of the same kind, which is returned.
        /// </summary>
        public Node Split()
        {
            var parent = RealParent ?? throw new InvalidOperationException("The root can't be split.");
            var moved = parent.children.Skip(Index).ToList();
            var newItem = parent.Item?.CreateSibling();
            var sibling = new Node(parent.Type, parent.Name) { Item = newItem };
            parent.RealParent?.AddAfter(sibling, parent);
            foreach (var node in moved)
                sibling.Insert(node, sibling.children.Count, false);
            return sibling;
        }

        /// <summary>Marks the node deleted (hard: takes it out of the tree).</summary>
        public void Delete(bool hard)
        {
            if (hard)
                RealParent?.Remove(this);
            else
                IsDeleted = true;
        }

        public void Undelete()
        {
            IsDeleted = false;
            for (var parent = RealParent; parent != null; parent = parent.RealParent)
                parent.IsDeleted = false;
        }

        #endregion

        #region Finding and walking

        public Node Find(Guid id)
        {
            return EnumerateChildren.FirstOrDefault(n => n.Id == id);
        }

        /// <summary>The node of that id and kind; Folder finds any folder-like node (batch, folder, document).</summary>
        public Node Find(Guid id, ItemType itemType)
        {
            return EnumerateChildren.FirstOrDefault(n => n.Id == id && n.IsOfType(itemType));
        }

        public Node Find(ItemType itemType)
        {
            return EnumerateChildren.FirstOrDefault(n => n.IsOfType(itemType));
        }

        public Node Find(string nodeName, ItemType itemType, bool recursive = true)
        {
            var nodes = recursive ? EnumerateChildren : children;
            return nodes.FirstOrDefault(n => n.IsOfType(itemType) && string.Equals(n.Name, nodeName, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<Node> Search(Func<Node, bool> predicate) => EnumerateChildren.Where(predicate);

        public bool TryGetChild(string childName, out Node child)
        {
            child = children.FirstOrDefault(c => string.Equals(c.Name, childName, StringComparison.OrdinalIgnoreCase));
            return child != null;
        }

        public Node TryGetChild(string childName) => TryGetChild(childName, out var child) ? child : null;

        public bool HasName(string childName, ItemType itemType) => Find(childName, itemType, false) != null;

        internal bool IsOfType(ItemType itemType)
        {
            if (Type == itemType) return true;
            if (itemType == ItemType.Folder)
                return Type == ItemType.Batch || Type == ItemType.Document || Type == ItemType.FingerprintedDocument;
            if (itemType == ItemType.Document)
                return Type == ItemType.FingerprintedDocument;
            return false;
        }

        public bool IsFolderOrDocument => IsOfType(ItemType.Folder);

        public bool IsSeparator => Type == ItemType.Separator;

        public bool IsDivider => IsSeparator;

        public Node GetAncestor(ItemType itemType)
        {
            for (var node = RealParent; node != null; node = node.RealParent)
                if (node.IsOfType(itemType)) return node;
            return null;
        }

        /// <summary>This node if it is of the kind, else its nearest ancestor of the kind.</summary>
        public Node GetParent(ItemType itemType) => IsOfType(itemType) ? this : GetAncestor(itemType);

        /// <summary>The ancestors up to (and with) the first of the given kind, nearest first.</summary>
        public IEnumerable<Node> GetRealAncestors(ItemType upTo)
        {
            for (var node = RealParent; node != null; node = node.RealParent)
            {
                yield return node;
                if (node.Type == upTo) yield break;
            }
        }

        /// <summary>The nodes from root down to this one (both included); just this one when root is not above it.</summary>
        public List<Node> GetRealAncestors(Node root)
        {
            var nodes = new List<Node> { this };
            for (var node = RealParent; node != null && nodes[0] != root; node = node.RealParent)
                nodes.Insert(0, node);
            return nodes[0] == root ? nodes : new List<Node> { this };
        }

        /// <summary>Whether the name begins with prefix.</summary>
        public bool StartsWith(string prefix, StringComparison comparison) => Name != null && Name.StartsWith(prefix, comparison);

        /// <summary>The node reached by the first count names of path, child by child; null when one is missing.</summary>
        public Node Find(string[] path, int count, StringComparison comparison)
        {
            var node = this;
            for (int i = 0; i < count && node != null; i++)
                node = node.children.FirstOrDefault(c => string.Equals(c.Name, path[i], comparison));
            return node;
        }

        public Batch GetBatch() => GetParent(ItemType.Batch)?.Item as Batch;

        public Node GetDocument() => GetParent(ItemType.Document);

        public Folder GetFolder() => GetParent(ItemType.Folder)?.Item as Folder;

        public Node GetNextSibling()
        {
            var index = Index;
            return index < 0 || index + 1 >= RealParent.children.Count ? null : RealParent.children[index + 1];
        }

        public Node GetPrevSibling()
        {
            var index = Index;
            return index <= 0 ? null : RealParent.children[index - 1];
        }

        public bool IsFirst() => Index == 0;

        public bool IsLast() => RealParent != null && Index == RealParent.children.Count - 1;

        /// <summary>The next node of the kind in document order, from this one.</summary>
        public Node GetNext(ItemType itemType) => GetNext(itemType, true, false);

        /// <summary>The next node of the kind in document order; within stops at this node's batch; deleted ones are skipped unless asked.</summary>
        public Node GetNext(ItemType itemType, bool withinBatch, bool withDeleted)
        {
            var all = WalkScope(withinBatch).ToList();
            var index = all.IndexOf(this);
            return all.Skip(index + 1).FirstOrDefault(n => n.IsOfType(itemType) && (withDeleted || !n.IsDeleted));
        }

        /// <summary>The next node in document order that matches (within this node's batch when asked), before stop.</summary>
        public Node GetNext(Func<Node, bool> match, bool withinBatch = true, Node stop = null) =>
            WalkScope(withinBatch).SkipWhile(n => n != this).Skip(1).TakeWhile(n => n != stop).FirstOrDefault(match);

        public Node GetPrev(Func<Node, bool> match, bool withinBatch = true, Node stop = null) =>
            WalkScope(withinBatch).TakeWhile(n => n != this).Reverse().TakeWhile(n => n != stop).FirstOrDefault(match);

        /// <summary>A name for the child node that no other child has: its own, or "name (n)" with the first free n.</summary>
        public string GetUniqueName(Node node)
        {
            var used = children.Where(c => c != node).Select(c => c.Name).ToList();
            var name = node.Name;
            for (var i = 2; used.Contains(name, StringComparer.OrdinalIgnoreCase); i++)
                name = node.Name + " (" + i + ")";
            return name;
        }

        /// <summary>The node's item has a field that matches.</summary>
        public bool HasFields(Func<Field, bool> match) => Item is ItemWithFields withFields && withFields.Fields != null && withFields.Fields.Any(match);

        public Node GetPrev(ItemType itemType) => GetPrev(itemType, true, false);

        public Node GetPrev(ItemType itemType, bool withinBatch, bool withDeleted)
        {
            var all = WalkScope(withinBatch).ToList();
            var index = all.IndexOf(this);
            return index <= 0 ? null : all.Take(index).LastOrDefault(n => n.IsOfType(itemType) && (withDeleted || !n.IsDeleted));
        }

        private IEnumerable<Node> WalkScope(bool withinBatch)
        {
            var top = withinBatch ? GetParent(ItemType.Batch) : null;
            if (top == null)
            {
                top = this;
                while (top.RealParent != null) top = top.RealParent;
            }
            return new[] { top }.Concat(top.EnumerateChildren);
        }

        public IEnumerable<Node> Pages => (Type == ItemType.Page ? new[] { this } : EnumerateChildren.Where(n => n.Type == ItemType.Page));

        public bool HasPages() => Pages.Any(p => !p.IsDeleted);

        public int GetPageCount() => GetPageCount(false);

        public int GetPageCount(bool withDeleted) => Pages.Count(p => withDeleted || !p.IsDeleted);

        /// <summary>The pages that match.</summary>
        public int GetPageCount(Func<Node, bool> match) => Pages.Count(match);

        /// <summary>The index of this page (or of the page holding this image) in its document.</summary>
        public int GetPageIndex()
        {
            var page = GetParent(ItemType.Page);
            var document = page?.GetAncestor(ItemType.Folder);
            return document == null ? -1 : document.Pages.Where(p => !p.IsDeleted).ToList().IndexOf(page);
        }

        public int GetImageCount() => (Type == ItemType.Image ? 1 : 0) + EnumerateChildren.Count(n => n.Type == ItemType.Image && !n.IsDeleted);

        /// <summary>The image of the node: the node's own, or its first side, colour before grey before bitonal.</summary>
        public Image GetBestImage()
        {
            if (Item is Image own) return own;
            var images = EnumerateChildren.Where(n => !n.IsDeleted).Select(n => n.Item).OfType<Image>().ToList();
            return images.FirstOrDefault(i => i.ImageType == ImageType.Color)
                ?? images.FirstOrDefault(i => i.ImageType == ImageType.Grayscale)
                ?? images.FirstOrDefault();
        }

        public Image GetBitonal()
        {
            if (Item is Image own && own.ImageType == ImageType.Bitonal) return own;
            return EnumerateChildren.Select(n => n.Item).OfType<Image>().FirstOrDefault(i => i.ImageType == ImageType.Bitonal);
        }

        /// <summary>The front side of a page.</summary>
        public Node FrontNode => Type == ItemType.Page ? children.FirstOrDefault(c => c.IsFront) ?? children.FirstOrDefault() : (IsFront ? this : RealParent?.FrontNode);

        public bool HasDeletedSide => children.Any(c => c.Type == ItemType.Image && c.IsDeleted);

        public ItemWithFields GetItemWithFields()
        {
            for (var node = this; node != null; node = node.RealParent)
                if (node.Item is ItemWithFields withFields) return withFields;
            return null;
        }

        public FieldCollection GetFields() => GetItemWithFields()?.Fields ?? new FieldCollection();

        public Field GetFields(string fieldName) => GetFields().FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));

        public int CountExternalFiles() => new[] { this }.Concat(EnumerateChildren).Select(n => n.Item).OfType<Image>().Count(i => i.PathOnDisk != null);

        #endregion

        #region State

        public bool IsDeleted
        {
            get => isDeleted;
            set
            {
                isDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }

        /// <summary>A page whose fields (or a folder with a page whose fields) are not valid.</summary>
        public bool IsInvalid => (Item is ItemWithFields withFields && withFields.HasInvalidFields)
            || children.Any(c => !c.IsDeleted && c.IsInvalid);

        public bool IsLocked { get; set; }

        public bool IsCheckedIn { get; set; }

        public bool IsExported { get; set; }

        public bool IsSealed { get; set; }

        public bool IsFront { get; set; } = true;

        public bool IsChecked { get; set; }

        public bool IsMoving { get; set; }

        public bool IsRenamed { get; private set; }

        public bool IsRenaming { get; private set; }

        public bool Stealth { get; set; }

        public bool Selectable => !Stealth && !IsDeleted;

        public bool IsFormCollection { get; set; }

        public IList<Node> Forms => children.Where(c => c.IsFormCollection).ToList();

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public void ExpandAll()
        {
            IsExpanded = true;
            foreach (var child in children) child.ExpandAll();
        }

        public void CollapseAll()
        {
            IsExpanded = false;
            foreach (var child in children) child.CollapseAll();
        }

        public void StartRenaming() => IsRenaming = true;

        public void StopRenaming(bool cancel)
        {
            IsRenaming = false;
        }

        public void Rename(string newName) => Name = newName;

        /// <summary>Renames to newName, or to a name no sibling of the kind uses when unique is asked.</summary>
        public void Rename(string newName, ItemType itemType, bool unique)
        {
            if (unique && RealParent != null)
            {
                var stem = newName;
                for (var i = 2; RealParent.children.Any(c => c != this && c.IsOfType(itemType) && string.Equals(c.Name, newName, StringComparison.OrdinalIgnoreCase)); i++)
                    newName = stem + " (" + i + ")";
            }
            Name = newName;
        }

        public void BeginEdit() => Item?.BeginEdit();

        public void EndEdit() => Item?.EndEdit();

        /// <summary>A node is finalised when its item is no longer being written by a flow.</summary>
        public bool IsFinalized() => Item == null || !Item.IsEditing;

        public void ResetExportFlag(bool recursive)
        {
            IsExported = false;
            if (recursive)
                foreach (var child in children) child.ResetExportFlag(true);
        }

        public void PrepareExportation()
        {
            foreach (var child in new[] { this }.Concat(EnumerateChildren))
                (child.Item as ItemWithFields)?.UpdateValues();
        }

        /// <summary>Marks the pages for a new scan: their images go, the pages stay.</summary>
        public void PrepareRescan()
        {
            foreach (var page in Pages.ToList())
                foreach (var side in page.children.Where(c => c.Type == ItemType.Image).ToList())
                    side.Delete(false);
        }

        public void UpdateValidity()
        {
            foreach (var node in new[] { this }.Concat(EnumerateChildren))
                (node.Item as ItemWithFields)?.UpdateValidity();
            OnPropertyChanged("IsInvalid");
        }

        public void UpdateAll()
        {
            UpdateValidity();
            foreach (var child in EnumerateChildren) child.OnPropertyChanged(string.Empty);
        }

        /// <summary>Checks every field below; false when one is not valid.</summary>
        public bool Validate(bool ignoreReadOnly)
        {
            UpdateValidity();
            return !IsInvalid;
        }

        public void TraceImage(string message)
        {
            System.Diagnostics.Trace.WriteLine(message + ": " + (GetBestImage()?.PathOnDisk ?? Name));
        }

        #endregion

        #region Static helpers

        /// <summary>Whether any node below root (with it) satisfies the test, with or without deleted nodes.</summary>
        public static bool Any(Node root, Func<Node, bool> test, bool withDeleted)
        {
            return new[] { root }.Concat(root.EnumerateChildren).Any(n => (withDeleted || !n.IsDeleted) && test(n));
        }

        /// <summary>A deep copy of node (items cloned, new ids), not attached to any tree.</summary>
        /// <summary>A copy of this node and its subtree.</summary>
        public object Clone() => Clone(this);

        public static Node Clone(Node node)
        {
            var copy = new Node(node.Type, node.name)
            {
                Item = node.Item?.Clone(),
                isDeleted = node.isDeleted,
                IsFront = node.IsFront,
                Color = node.Color,
                Counter = node.Counter,
            };
            foreach (var child in node.children)
                copy.Insert(Clone(child), copy.children.Count, false);
            return copy;
        }

        /// <summary>The default name of a node of the kind.</summary>
        public static string GetName(ItemType itemType) => itemType == ItemType.Root ? "." : itemType.ToString();

        /// <summary>Which image kind the viewer shows (Page.DefaultDisplayImageType).</summary>
        public static void SetDisplayType(Node node, ImageType imageType)
        {
            Page.DefaultDisplayImageType = imageType;
            node?.OnPropertyChanged("ImageType");
        }

        /// <summary>Filter of the page list: all, invalid ones, deleted ones, attached ones, all but the deleted.</summary>
        public static PageFilter PageFilter { get; set; }

        public static bool IsVisibleInvalidNode(Item item) => item.Node.IsInvalid || item.Node.children.Any(c => IsVisibleInvalidNode(c.Item));

        public static bool IsVisibleBasedFilter(Item item, PageFilter filter)
        {
            switch (filter)
            {
                case PageFilter.Invalid:
                    return !item.Node.IsDeleted && IsVisibleInvalidNode(item);
                case PageFilter.Deleted:
                    return item.Node.IsDeleted || item.Node.children.Any(c => IsVisibleBasedFilter(c.Item, filter));
                case PageFilter.Attached:
                    return item.IsAttached || item.Node.children.Any(c => IsVisibleBasedFilter(c.Item, filter));
                case PageFilter.HideDeleted:
                    return !item.Node.IsDeleted;
                default:
                    return true;
            }
        }

        #endregion

        public override string ToString() => Type + " " + Name;
    }

    // What the capture window asks of the tree in the shapes it calls.
    public partial class Node
    {
        /// <summary>Whether node may be a child of this one (by its kind).</summary>
        public bool CanContains(Node node) => CanContains(node.Type);

        /// <summary>Deep copies of the nodes, in their order.</summary>
        public static Node[] Clone(IEnumerable<Node> nodes) => nodes.Select(n => Clone(n)).ToArray();

        /// <summary>Which image kind the viewer shows, the nodes told of it (none: only the kind is set).</summary>
        public static void SetDisplayType(IEnumerable<Node> nodes, ImageType imageType)
        {
            SetDisplayType((Node)null, imageType);
            foreach (var node in nodes ?? Enumerable.Empty<Node>())
                node.OnPropertyChanged("ImageType");
        }

        /// <summary>The parent's views told its children changed (a node added while a scan holds the tree's notices back).</summary>
        public void NotifyParentCollectionChanged() => RealParent?.OnPropertyChanged(nameof(Children));
    }

    public partial class Node
    {
        /// <summary>Adds the item's node (a new one when it has none) as the last child; singleMode false raises no Inserted.</summary>
        public Node Add(Item newItem, bool singleMode = true) => Add(newItem.Node ?? new Node(newItem), singleMode);

        public Node Add(Node node, bool singleMode) => Insert(node, children.Count, singleMode);

        /// <summary>Moves the children of other under this node, after its own; other stays where it is.</summary>
        public void AdoptChildren(Node other)
        {
            foreach (var child in other.children.ToList())
                Insert(child, children.Count, false);
        }
    }

    public partial class Node
    {
        /// <summary>Whether at least count of the nodes satisfy the test.</summary>
        public static bool Any(IEnumerable<Node> nodes, System.Func<Node, bool> test, int count) => nodes.Count(test) >= count;
    }
}
