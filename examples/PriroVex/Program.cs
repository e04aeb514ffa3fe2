using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using IPSxCore.Expression;
using PriroVex;

// Makes a form with two zones (a text and a frame), saves it as a zip, reads it back and saves it again to the same
// file, then prints the output name of each record of its SQL query (two records, through an ODBC DSN: by default
// the PostgreSQL one the tests use). Drawing the form's pages (Publish) needs WPF, which Mono does not have.
//   mono examples/PriroVex/bin/Debug/PriroVexExample.exe [<folder>] [<ODBC connection string>]
class Program
{
    static int Main(string[] args)
    {
        string folder = Directory.CreateDirectory(args.Length > 0 ? args[0] : "forms").FullName;
        string file = Path.Combine(folder, "letter.ipsdg");

        var form = FxForm.Current;
        form.Reset();
        form.Dsn = args.Length > 1 ? args[1] : "Dsn=DrareNoODBC;Uid=drareno;Pwd=drareno";
        form.Sql = new StringExpression("\"SELECT 'ann' AS name UNION ALL SELECT 'bob'\"");
        form.Output.Expression = "\"" + folder + "/\" + Column[name] + \"_\" + Document.Index + \".tif\"";
        var page = new FxPage();
        page.Zones.Add(new FxText { Left = 10, Top = 10, Value = new StringExpression("\"Dear \" + Column[name]") });
        page.Zones.Add(new FxRect { Left = 5, Top = 5, Thickness = 2 });
        form.Pages.Add(page);
        form.Save(file);

        form.Reset();
        form.Load(file);
        form.Save(file);
        Console.WriteLine("{0}: {1}", form.Name, string.Join(", ", form.Pages.Single().Zones.Select(z => z.GetType().Name)));

        // The output name of each record, as Publish names the page it draws for it.
        using (var connection = new OdbcConnection(form.Dsn))
        {
            connection.Open();
            using (var reader = new OdbcCommand((string)form.Sql.Evaluate(form.VariableDictionary, false), connection).ExecuteReader())
                for (int index = 0; reader.Read(); index++)
                {
                    form.VariableDictionary["Column[name]"] = reader["name"].ToString();
                    form.VariableDictionary["Document.Index"] = index;
                    Console.WriteLine(form.Output.Evaluate(form.VariableDictionary, false));
                }
        }
        return 0;
    }
}
