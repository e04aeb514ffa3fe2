/*
 * Pairs a code and a name with a values list that starts empty; the list can't be replaced, but
 * its contents can change.
 */
using System.Collections.Generic;

namespace IPSxDesigner;

public class WizardControlSummaryItem
{
    public string Code { get; }

    public string Name { get; }

    public List<string> Values { get; }

    public WizardControlSummaryItem(string code, string name)
    {
        Values = new List<string>();
        Code = code;
        Name = name;
    }
}
