/*
 * Removes each item of an untyped collection, cast to FxZone, from an ObservableCollection one
 * call at a time, and items not present are skipped.
 */
using System.Collections;
using System.Collections.ObjectModel;

namespace PriroVex
{
    public static class ObservableCollectionExtention
    {
        public static void Remove(this ObservableCollection<FxZone> initZones, ICollection removingZones)
        {
            foreach (FxZone zone in removingZones)
            {
                initZones.Remove(zone);
            }
        }
    }
}
