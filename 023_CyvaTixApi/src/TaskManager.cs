namespace CyvaTixApi
{
    using System;

    /// <summary>The background service's tasks (capture, validation, export run side by side).</summary>
    public partial class TaskManager
    {
        /// <summary>How many tasks the service runs at once unless its settings say otherwise: one per processor.</summary>
        public static int DefaultTasks => Environment.ProcessorCount;
    }
}
