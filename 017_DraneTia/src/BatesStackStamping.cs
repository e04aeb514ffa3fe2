using System.Collections.Generic;
using System.Linq;
using IPSxCore;
using RenvaVel;

namespace DraneTia
{
    /// <summary>
    /// The stamps a Bates stack puts on a page: each enabled step stamps its text with the counter's
    /// number, a page's number being the counter's value plus the pages before it in its batch.
    /// </summary>
    public static class BatesStackStamping
    {
        public static List<Bates> Bates(BatesStampingStackSettings stack, SetCounterSettings counter) => Bates(stack, counter, 0);

        public static List<Bates> Bates(Node page, BatesStampingStackSettings stack, SetCounterSettings counter) =>
            Bates(stack, counter, (page.GetBatch()?.Node ?? page).Pages.TakeWhile(p => p != page).Count());

        private static List<Bates> Bates(BatesStampingStackSettings stack, SetCounterSettings counter, int offset)
        {
            var variables = new VariableCollection();
            if (counter?.VariableName != null)
                variables[counter.VariableName] = counter.Value + offset;
            return stack.EnabledSteps.Select(step => new Bates(step, step.GetText(variables))).ToList();
        }
    }
}
