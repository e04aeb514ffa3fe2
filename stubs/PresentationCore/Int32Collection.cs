// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the list of
// numbers the outputs hand the OCR engine's languages in (OutputContext's workers), so they run
// under Mono.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Media
{
    public sealed class Int32Collection : IEnumerable<int>
    {
        private readonly List<int> items = new List<int>();

        public void Add(int value) => items.Add(value);

        public IEnumerator<int> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
