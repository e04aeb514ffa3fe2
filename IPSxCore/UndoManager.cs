using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace IPSxCore
{
    /// <summary>How much a change matters (a low one, e.g. a rotation, may be merged or dropped first).</summary>
    public enum ChangePriority
    {
        Normal = 0,
        Low = 1,
        High = 2,
    }

    /// <summary>
    /// One step that can be undone and redone. The document-model changes (node moves, deletes,
    /// property changes, rotations...) derive from it.
    /// </summary>
    public abstract class Change
    {
        protected Change(ChangePriority priority = ChangePriority.Normal)
        {
            Priority = priority;
        }

        public ChangePriority Priority { get; }

        public virtual string Description => GetType().Name;

        /// <summary>True for a change of image pixels (ClearImageChanges drops those).</summary>
        public virtual bool IsImageChange => false;

        public abstract void Undo();

        public abstract void Redo();

        public override string ToString() => Description;
    }

    /// <summary>Changes undone and redone together, as one step (undone in reverse order).</summary>
    public class ChangeCollection : Change, IEnumerable<Change>
    {
        private readonly List<Change> changes = new List<Change>();

        public ChangeCollection(ChangePriority priority)
            : base(priority)
        {
        }

        public int Count => changes.Count;

        public override bool IsImageChange => changes.Count > 0 && changes.All(c => c.IsImageChange);

        public override string Description => changes.Count == 1 ? changes[0].Description : base.Description;

        public void Add(Change change)
        {
            if (change != null)
                changes.Add(change);
        }

        internal void RemoveImageChanges()
        {
            changes.RemoveAll(c => c.IsImageChange);
        }

        public override void Undo()
        {
            for (int i = changes.Count - 1; i >= 0; i--)
                changes[i].Undo();
        }

        public override void Redo()
        {
            foreach (var change in changes)
                change.Redo();
        }

        public IEnumerator<Change> GetEnumerator() => changes.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public delegate void ChangeEventHandler(Change change);

    /// <summary>
    /// The undo and redo stacks of the application. Add records a change already made (or about
    /// to be made by the caller); Undo and Redo apply the last one and tell the listeners.
    /// </summary>
    public static partial class UndoManager
    {
        private static readonly object Sync = new object();
        private static readonly List<Change> UndoStack = new List<Change>();
        private static readonly List<Change> RedoStack = new List<Change>();

        public static event ChangeEventHandler UndoEvent;

        public static event ChangeEventHandler RedoEvent;

        /// <summary>The change Undo would undo next, or null.</summary>
        public static Change CurrentChange
        {
            get
            {
                lock (Sync)
                    return UndoStack.LastOrDefault();
            }
        }

        public static bool HasUndo
        {
            get
            {
                lock (Sync)
                    return UndoStack.Count > 0;
            }
        }

        public static bool HasRedo
        {
            get
            {
                lock (Sync)
                    return RedoStack.Count > 0;
            }
        }

        /// <summary>Records a change; what was undone can no longer be redone.</summary>
        public static void Add(Change change)
        {
            if (change == null)
                return;
            lock (Sync)
            {
                UndoStack.Add(change);
                RedoStack.Clear();
            }
        }

        /// <summary>Forgets the last change recorded, without undoing it (an action that did not happen).</summary>
        public static void CancelLast()
        {
            lock (Sync)
                if (UndoStack.Count > 0)
                    UndoStack.RemoveAt(UndoStack.Count - 1);
        }

        public static void Clear()
        {
            lock (Sync)
            {
                UndoStack.Clear();
                RedoStack.Clear();
            }
        }

        /// <summary>Forgets the image changes (their images are gone), in collections too.</summary>
        public static void ClearImageChanges()
        {
            lock (Sync)
            {
                foreach (var stack in new[] { UndoStack, RedoStack })
                {
                    foreach (var collection in stack.OfType<ChangeCollection>())
                        collection.RemoveImageChanges();
                    stack.RemoveAll(c => c.IsImageChange || (c is ChangeCollection cc && cc.Count == 0));
                }
            }
        }

        public static void Undo()
        {
            var change = Move(UndoStack, RedoStack);
            if (change == null)
                return;
            change.Undo();
            UndoEvent?.Invoke(change);
        }

        public static void Redo()
        {
            var change = Move(RedoStack, UndoStack);
            if (change == null)
                return;
            change.Redo();
            RedoEvent?.Invoke(change);
        }

        /// <summary>Moves the last change of one stack onto the other; null when the first is empty.</summary>
        private static Change Move(List<Change> from, List<Change> to)
        {
            lock (Sync)
            {
                if (from.Count == 0)
                    return null;
                var change = from[from.Count - 1];
                from.RemoveAt(from.Count - 1);
                to.Add(change);
                return change;
            }
        }

        /// <summary>CanExecute handler of the Undo command (WPF).</summary>
        public static void CanUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = HasUndo;
        }

        /// <summary>CanExecute handler of the Redo command (WPF).</summary>
        public static void CanRedo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = HasRedo;
        }
    }
}
