// Example of the TorroVan client library: connects through APIFactory, creates an object with a
// file, loads it and downloads the file back.
// Usage: TorroVanExample <server url> <database> <user> <password> <file>
using System;
using System.IO;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Tools;
using TorroVan.Types;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 5)
        {
            Console.Error.WriteLine("Usage: TorroVanExample <server url> <database> <user> <password> <file>");
            return 2;
        }
        var informations = new ConnectionInformations(args[0], args[1], args[2], args[3], null, false, "EN", false);
        IServiceFactory factory = APIFactory.CreateFactoryFactory(informations, false);
        IDCObjectService objects = factory.GetService<IDCObjectService>();

        MCode code = DCObjectBuilder.getNewInstance()
            .addObjectType("DOCUMENT")
            .addLabel("EN", Path.GetFileName(args[4]))
            .addBinaryData(new FileInfo(args[4]))
            .create(objects);
        Console.WriteLine("Created object " + code.Code);

        MDCObjectInfo info = objects.Load(code);
        MBinaryContentBaseInfo file = info.RootVersion.BinaryInfo.BaseInfo;
        Console.WriteLine("Version " + info.RootVersion.Code.Code + ": " + file.OriginalFileName + " (" + file.MimeType + ", " + file.FileSize + " bytes)");

        string copy = Path.Combine(Path.GetTempPath(), "downloaded-" + file.OriginalFileName);
        using (BinaryData data = objects.DownloadVersion(code, info.RootVersion.Code))
        {
            data.CopyToUnmanagedFile(copy);
        }
        Console.WriteLine("Downloaded to " + copy + ": " + new FileInfo(copy).Length + " bytes");
        factory.Disconnect();
        return 0;
    }
}
