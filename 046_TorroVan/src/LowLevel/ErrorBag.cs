using System.Collections.Generic;
using System.Linq;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// Collects the problems found while validating or reading values. Each entry keeps its type, its
    /// message key, the values named in the message and the context path (pushed/popped by the reader,
    /// e.g. "fields[2]") it was found in.
    /// </summary>
    public class ErrorBag
    {
        public enum EntryType
        {
            Error
        }

        public class Entry
        {
            public EntryType Type;
            public string Key;
            public object[] Parameters;
            public string Context;
        }

        private readonly Stack<string> contexts = new Stack<string>();

        public IList<Entry> Entries { get; } = new List<Entry>();

        public void AddEntry(EntryType type, string key, params object[] parameters)
        {
            Entries.Add(new Entry { Type = type, Key = key, Parameters = parameters, Context = string.Join("/", contexts.Reverse()) });
        }

        public void PushContext(string context)
        {
            contexts.Push(context);
        }

        public void PopContext()
        {
            contexts.Pop();
        }
    }
}
