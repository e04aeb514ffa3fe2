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

        /// <summary>Adds item after those added before (OperationCanceledException once the token is cancelled).</summary>
        public void Add(T item) => items.Add(item, Token);

        /// <summary>Waits for the next item in the order added: false once adding is complete and all were taken.</summary>
        public bool TryTake(out T item) => items.TryTake(out item, Timeout.Infinite, Token);

        public void CompleteAdding() => items.CompleteAdding();
    }
}
