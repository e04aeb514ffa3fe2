using System;
using System.Collections;
using System.IO;

namespace IPSxCore
{
    public class ContainerEventArgs : EventArgs
    {
        public ContainerEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    /// <summary>
    /// An item added to the project tree (a zone, a settings, a definition): undo takes it out of
    /// the list it was added to, redo puts it back at the same place.
    /// </summary>
    public class AddHierarchicalChange : Change
    {
        private readonly IHierarchicalData item;
        private readonly IList list;
        private int index;

        public event EventHandler<ContainerEventArgs> UndoEvent;

        public event EventHandler<ContainerEventArgs> RedoEvent;

        /// <summary>Records item, already added.</summary>
        public AddHierarchicalChange(IHierarchicalData item)
        {
            this.item = item;
            list = (item as Zone)?.Collection ?? item.Parent?.Children;
            index = list?.IndexOf(item) ?? -1;
        }

        /// <summary>What was selected before the add (selected again on undo).</summary>
        public object SelectedItem { get; set; }

        public override string Description => "Add " + item.DisplayName;

        public override void Undo()
        {
            if (list != null)
            {
                index = list.IndexOf(item);
                if (index >= 0) list.RemoveAt(index);
            }
            UndoEvent?.Invoke(this, new ContainerEventArgs(item));
        }

        public override void Redo()
        {
            if (list != null && !list.Contains(item))
                list.Insert(index < 0 || index > list.Count ? list.Count : index, item);
            RedoEvent?.Invoke(this, new ContainerEventArgs(item));
        }
    }

    /// <summary>
    /// An item taken out of the project tree: recorded before the removal; undo puts it back at
    /// its place, redo takes it out again.
    /// </summary>
    public class RemoveHierarchicalChange : Change
    {
        private readonly IHierarchicalData item;
        private readonly IList list;
        private readonly int index;

        public event EventHandler<ContainerEventArgs> UndoEvent;

        public event EventHandler<ContainerEventArgs> RedoEvent;

        /// <summary>Where the item was in its list.</summary>
        public int Index => index;

        /// <summary>Records item, still in its list.</summary>
        public RemoveHierarchicalChange(IHierarchicalData item)
        {
            this.item = item;
            list = (item as Zone)?.Collection ?? item.Parent?.Children;
            index = list?.IndexOf(item) ?? -1;
        }

        public override string Description => "Remove " + item.DisplayName;

        public override void Undo()
        {
            if (list != null && !list.Contains(item))
                list.Insert(index < 0 || index > list.Count ? list.Count : index, item);
            UndoEvent?.Invoke(this, new ContainerEventArgs(item));
        }

        public override void Redo()
        {
            list?.Remove(item);
            RedoEvent?.Invoke(this, new ContainerEventArgs(item));
        }
    }

    /// <summary>
    /// A change of an image's pixels: the file as it was is kept aside when the change is made;
    /// undo and redo swap it with the file on disk.
    /// </summary>
    public class ImageChange : Change
    {
        private readonly Image image;
        private readonly string kept;

        /// <summary>Records the image as it is, before the caller changes it.</summary>
        public ImageChange(Image image) : base(ChangePriority.Low)
        {
            this.image = image;
            kept = Path.Combine(Path.GetTempPath(), "IPSxUndo-" + Guid.NewGuid().ToString("N") + image.Extension);
            File.Copy(image.PathOnDisk, kept, true);
        }

        public override bool IsImageChange => true;

        public override string Description => "Image " + image.Name;

        public override void Undo() => Swap();

        public override void Redo() => Swap();

        private void Swap()
        {
            var current = kept + ".swap";
            File.Copy(image.PathOnDisk, current, true);
            File.Copy(kept, image.PathOnDisk, true);
            File.Copy(current, kept, true);
            File.Delete(current);
            image.Update();
        }
    }

    /// <summary>A reporting record: an image operation applied to a page.</summary>
    public class ImageProcessingData
    {
        public ImageProcessingData(Node page, Settings settings)
        {
            Page = page;
            Settings = settings;
        }

        public Node Page { get; }

        public Settings Settings { get; }

        public override string ToString() => (Settings?.Name ?? Settings?.DisplayName) + " " + Page?.Path;
    }

    /// <summary>A data source whose rows the user can edit (a supplier list...).</summary>
    public interface IDataSourceProvider
    {
        /// <summary>Writes content as the row id (the column uniqueColumnIndex holds the key); gives the row number, negative on failure.</summary>
        int SetRow(string parameter, string id, string[] content, int uniqueColumnIndex);

        /// <summary>Registers the provider in DataSourceContext under its name(s).</summary>
        bool RegisterDataSources();
    }
}
