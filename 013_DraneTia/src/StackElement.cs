using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// One step of a processing stack: the step's settings and the state of its row (OperationStackElement) in
    /// the stack editor.
    /// </summary>
    public class StackElement
    {
        public Settings Settings { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }
    }
}
