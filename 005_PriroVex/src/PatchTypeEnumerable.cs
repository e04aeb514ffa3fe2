/*
 * Yields every PatchType value in Enum.GetValues order, which is ascending by underlying value,
 * and does so afresh on each enumeration.
 */
using System;
using System.Collections;

namespace PriroVex
{
    public class PatchTypeEnumerable : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            foreach (PatchType type in Enum.GetValues(typeof(PatchType)))
            {
                yield return type;
            }
        }
    }
}
