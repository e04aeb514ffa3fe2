// Reads a term-store XML file, prints its term set and each term's label path with the term's Id.
// Usage: SyncSharePointExample <term-store xml>
using System;
using System.Collections.Generic;
using System.IO;
using SyncSharePoint;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("Usage: SyncSharePointExample <term-store xml>");
            return 2;
        }
        TermStore store = TermStore.GetInstance(File.ReadAllText(args[0]));
        if (store == null || store.TermSet == null)
        {
            Console.Error.WriteLine("No term set read from " + args[0]);
            return 1;
        }
        TermSet set = store.TermSet;
        Console.WriteLine("Term set " + set.Name + " (" + set.Id + "): " + set.Description + ", " + set.Terms.Count + " terms");
        foreach (KeyValuePair<string, string> path in set.GetTerms(Guid.Empty.ToString()))
        {
            Console.WriteLine("  " + path.Key + " = " + path.Value);
        }
        return 0;
    }
}
