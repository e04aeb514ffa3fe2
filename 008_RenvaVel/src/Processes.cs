using System.Collections.Generic;
using System.Diagnostics;

namespace RenvaVel
{
    /// <summary>The outside programs a job started, so a cancelled job can stop them.</summary>
    public class Processes
    {
        private readonly List<Process> _processes = new List<Process>();

        public static Processes Instance { get; } = new Processes();

        /// <summary>True once Kill stopped the programs of a cancelled job.</summary>
        public bool Aborted { get; private set; }

        public void Add(Process process)
        {
            lock (_processes) _processes.Add(process);
        }

        /// <summary>Stops every program still running and forgets them all.</summary>
        public void Kill()
        {
            lock (_processes)
            {
                Aborted = true;
                foreach (var process in _processes)
                {
                    try { if (!process.HasExited) process.Kill(); }
                    catch (System.InvalidOperationException) { }
                }
                _processes.Clear();
            }
        }
    }
}
