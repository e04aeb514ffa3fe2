using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IPSxCore
{
    /// <summary>A value given to a field of a node: undo puts the old value back, redo the new one.</summary>
    public class NodePropertyChange : Change
    {
        private readonly Field target;
        private readonly object oldValue;
        private readonly object newValue;

        public NodePropertyChange(Node node, Field field, object oldValue, object newValue)
        {
            Node = node;
            target = field;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>The node whose field changed (the one to check again after undo or redo).</summary>
        public Node Node { get; }

        public override string Description => "Field " + target.Name;

        public override void Undo() => target.Value = oldValue;

        public override void Redo() => target.Value = newValue;
    }

    /// <summary>An item dragged to another place of the tree: recorded before the move; undo puts it back where it was.</summary>
    public class MoveHierarchicalChange : Change
    {
        private readonly IHierarchicalData item;
        private readonly IHierarchicalData oldParent;
        private readonly int oldIndex;
        private IHierarchicalData newParent;
        private int newIndex;

        public MoveHierarchicalChange(IHierarchicalData item)
        {
            this.item = item;
            oldParent = item.Parent;
            oldIndex = oldParent?.Children?.IndexOf(item) ?? -1;
        }

        public override string Description => "Move " + item.DisplayName;

        public override void Undo()
        {
            newParent = item.Parent;
            newIndex = newParent?.Children?.IndexOf(item) ?? -1;
            Place(oldParent, oldIndex);
        }

        public override void Redo() => Place(newParent, newIndex);

        private void Place(IHierarchicalData parent, int index)
        {
            item.Parent?.Children?.Remove(item);
            if (parent?.Children == null)
                return;
            parent.Children.Insert(index < 0 || index > parent.Children.Count ? parent.Children.Count : index, item);
            item.Parent = parent;
        }
    }

    /// <summary>What the report keeps of a plug-in run: the plug-in and what it ran on.</summary>
    public class RunPluginData
    {
        public RunPluginData(Plugin plugin, IPluginContext context)
        {
            Plugin = plugin;
            Context = context;
        }

        public Plugin Plugin { get; }

        public IPluginContext Context { get; }

        public override string ToString() => "Run " + Plugin?.GetType().Name;
    }

    /// <summary>Data of a document kept in an outside system, with the fields shown of it.</summary>
    public class ExternalData
    {
        public List<ExternalField> Fields { get; } = new List<ExternalField>();
    }

    public class ExternalField
    {
        public string Label { get; set; }

        public object Value { get; set; }

        /// <summary>The field is shown (it overrides the descriptor's hidden flag).</summary>
        public bool IsVisible { get; set; } = true;
    }

    public partial class Node
    {
        /// <summary>The document's data in an outside system, when it has some.</summary>
        public ExternalData External { get; set; }

        /// <summary>The top of the node's tree.</summary>
        public Node RootNode => RealParent == null ? this : RealParent.RootNode;

        /// <summary>The node's full name (the name it is renamed to).</summary>
        public string LongName
        {
            get => Name;
            set => Rename(value, Type, true);
        }

        /// <summary>The side of the page the image node is (front or rear).</summary>
        public ImageSide Side => IsFront ? ImageSide.Front : ImageSide.Rear;

        /// <summary>A name like name that no other child of the node's parent has ("name (2)"...).</summary>
        public string GetIdentifier(string name)
        {
            var stem = name;
            for (var i = 2; RealParent != null && RealParent.children.Any(c => c != this && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); i++)
                name = stem + " (" + i + ")";
            return name;
        }

        /// <summary>Renames the node (to a name no sibling of its kind has when unique); isRenamed marks it renamed on purpose.</summary>
        public void Rename(string newName, bool unique, bool isRenamed)
        {
            Rename(newName, Type, unique);
            if (isRenamed)
                IsRenamed = true;
        }

        /// <summary>The node has that name (compared as comparison says).</summary>
        public bool HasName(string name, StringComparison comparison) => string.Equals(Name, name, comparison);

        /// <summary>The fields of node.</summary>
        public FieldCollection GetFields(Node node) => node.GetFields();
    }

    public partial class IndexingType
    {
        public bool HasName(string name, StringComparison comparison) => string.Equals(Name, name, comparison);
    }

    public partial class StreamContext
    {
        /// <summary>The page image as the OCR engine holds it (a preview's processing works on it).</summary>
        public IDRSNET.CImage IdrsImage { get; set; }

        public bool HasIdrsImage => IdrsImage != null;
    }

    public partial class PhysicalPath
    {
        /// <summary>The name made usable as a file or folder name (characters a file name can't hold become '_').</summary>
        public PhysicalPath(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            Name = new string((name ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray()).Trim();
        }

        public string Name { get; }
    }

    public static partial class Core
    {
        /// <summary>Raises the script's Validate event of the item's node (batch, document or page); whether it changed something (the event gives no answer: false).</summary>
        public static bool Validate(object item)
        {
            var node = item as Node ?? (item as Item)?.Node;
            SendEvent(node, Of(node, IPSx.Api.ScriptEvent.ValidateBatch, IPSx.Api.ScriptEvent.ValidateDocument, IPSx.Api.ScriptEvent.ValidatePage));
            return false;
        }

        /// <summary>Raises the script's Select event of the node (batch, document or page).</summary>
        public static void Select(Node node) =>
            SendEvent(node, Of(node, IPSx.Api.ScriptEvent.SelectBatch, IPSx.Api.ScriptEvent.SelectDocument, IPSx.Api.ScriptEvent.SelectPage));

        private static IPSx.Api.ScriptEvent Of(Node node, IPSx.Api.ScriptEvent batch, IPSx.Api.ScriptEvent document, IPSx.Api.ScriptEvent page) =>
            node?.Type == ItemType.Batch ? batch : node?.Type == ItemType.Document ? document : page;
    }
}
