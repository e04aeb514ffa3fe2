using System.Collections.Generic;
using System.Linq;
using IPSxCore;
using RenvaVel;

namespace DraneTia
{
    /// <summary>
    /// The stamps a Bates stack puts on a page: each enabled step stamps the counter's number, a
    /// page's number being the counter's value plus the pages before it in its batch.
    /// </summary>
    public static class BatesStackStamping
    {
        public static List<Bates> Bates(BatesStampingStackSettings stack, SetCounterSettings counter) => Bates(stack, counter, 0);

        public static List<Bates> Bates(Node page, BatesStampingStackSettings stack, SetCounterSettings counter) =>
            Bates(stack, counter, (page.GetBatch()?.Node ?? page).Pages.TakeWhile(p => p != page).Count());

        private static List<Bates> Bates(BatesStampingStackSettings stack, SetCounterSettings counter, int offset) =>
            stack.Stack.Elements.Where(e => e.Settings != null && !e.Settings.IsDisabled)
                .Select(e => new Bates(e.Settings, ((counter?.Value ?? 0) + offset).ToString())).ToList();
    }
}
