using System.Collections.Concurrent;
using System.Threading;

namespace IPSxCore
{
    /// <summary>The work of a multi-threaded scan, handed on in the order it was added, by up to threads tasks, until CompleteAdding.</summary>
    public class OrderedTasks<T>
    {
        private readonly BlockingCollection<T> items = new BlockingCollection<T>(new ConcurrentQueue<T>());

        public OrderedTasks(int threads, CancellationToken token)
        {
            Threads = threads;
            Token = token;
        }

        public int Threads { get; }

        public CancellationToken Token { get; }

        public void CompleteAdding() => items.CompleteAdding();
    }
}
