// Stand-in for the Windows print system's library (System.Printing), which Mono does not have: a
// machine with no print spooler. Creating the local print server fails, as it does where the
// spooler does not run, so the printer output lists no printers and its printing thread stops at
// the spooler; what lies beyond (print queues, tickets, jobs) runs only on Windows.
using System.Collections;
using System.Collections.Generic;

namespace System.Printing
{
  public class PrintSystemObject : IDisposable
  {
    public virtual string Name { get; set; }

    public void Dispose()
    {
    }
  }

  public class PrintServerException : Exception
  {
    public PrintServerException(string message)
      : base(message)
    {
    }
  }

  [Flags]
  public enum EnumeratedPrintQueueTypes
  {
    Queued = 0x1,
    DirectPrinting = 0x2,
    Shared = 0x8,
    Connections = 0x10,
    Local = 0x40,
  }

  public class PrintQueue : PrintSystemObject
  {
    /// <summary>The queue's ticket for the user (none is listed without a spooler).</summary>
    public PrintTicket UserPrintTicket { get; set; }
  }

  public class PrintSystemObjects : IDisposable
  {
    public void Dispose()
    {
    }
  }

  public class PrintQueueCollection : PrintSystemObjects, IEnumerable<PrintQueue>
  {
    private readonly List<PrintQueue> queues = new List<PrintQueue>();

    public IEnumerator<PrintQueue> GetEnumerator() => queues.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  public class PrintServer : PrintSystemObject
  {
    /// <summary>The queues the spooler holds: none without one.</summary>
    public PrintQueueCollection GetPrintQueues(EnumeratedPrintQueueTypes[] enumerationFlag) => new PrintQueueCollection();
  }

  public class LocalPrintServer : PrintServer
  {
    public LocalPrintServer()
    {
      throw new PrintServerException("The print spooler is not running: printing needs the Windows print spooler.");
    }
  }
}
