// Signs in to a LanvaLio server with a user name and password, lists the active import channels, then imports a
// batch of one unit holding one document and its file, and commits it.
// Usage: LanvaLioExample <server url> <database> <user> <password> <file>
// e.g. against the stand-in: mono LanvaLioServer.exe 8700 --user alice:secret & mono LanvaLioExample.exe http://127.0.0.1:8700/ DEMO alice secret some.pdf
using System;
using System.IO;
using LanvaLio.Connection;
using LanvaLio.Messages;
using LanvaLio.Services;

public static class Program
{
    public static int Main(string[] args)
    {
        using (var connection = new Connection(new Uri(args[0])))
        {
            connection.SignInUser(null, null, args[2], args[3]);
            connection.Context.Database = args[1];
            Console.WriteLine("Signed in as " + connection.CurrentUser);

            var factory = new ServiceFactory(connection);
            var channels = factory.GetService<IImportChannelService>();
            if (channels.Search(new MImportChannelSearchCriteria { State = new MState("active") }).Count == 0)
            {
                channels.Create(new MImportChannelCreateData { Code = new MCode("SCAN") });
            }
            var active = channels.Search(new MImportChannelSearchCriteria { State = new MState("active") });
            foreach (var channel in active)
            {
                Console.WriteLine("Import channel: " + channel.Code.Code);
            }

            var imports = factory.GetService<IStandardImportBatchService>();
            MCode batch = imports.StartCreateBatch(new MSIBatchCreateData { ImportChannel = active[0].Code });
            MCode unit = imports.AddUnit(batch, new MSIUnitCreateData());
            MCode document = imports.AddDocument(batch, unit, new MSIDocumentCreateData());
            imports.UploadDocumentFromFile(batch, unit, document, args[4]);
            imports.CommitBatch(batch);
            Console.WriteLine($"Batch {batch.Code} committed with {Path.GetFileName(args[4])}");
            connection.SignOut();
        }

        return 0;
    }
}
