namespace DraneTia.Operation
{
    /// <summary>A row of the Bates stack editor: an operation stack row whose events name this row.</summary>
    public class BatesStampingStackElement : OperationStackElement
    {
        public BatesStampingStackElement()
        {
            base.ElementChanged += (row, e) => ElementChanged?.Invoke(this, e);
        }

        public new delegate void ElementChangedEventHandler(BatesStampingStackElement s, OperationStackEvent e);

        public new event ElementChangedEventHandler ElementChanged;
    }

    /// <summary>Whether a row of a stack editor is being dragged (the editors then leave their buttons as they are).</summary>
    public static class DragHelper
    {
        public static bool IsDragging { get; set; }
    }
}
