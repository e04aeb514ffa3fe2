using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using DraneTia;
using IPSxCore;
using IPSxCore.Exceptions;
using Xunit;

public class PrinterTests
{
    // 019 (DraneTia.Printer) as PluginManager loads it. There is no print spooler here (it runs only on Windows):
    // the settings list no printers, a run without a printer is refused, and with one the printing thread stops at
    // the spooler and the run reports it. Past the spooler (followed through the code): Run queues each document's
    // node and its page images (a null between documents, two after the last at End), and the thread makes a fixed
    // document of each at the printer's printable size and prints it through the print dialog as XPS.
    [Fact]
    public void PrintingStopsAtTheSpooler()
    {
        Assert.True(PluginManager.Load("DraneTia.Printer.dll"));
        var settings = (OutputPrinterSettings)PluginManager.CreateSettings("OutputPrinter");
        Assert.Empty(settings.PrinterList);
        var plugin = PluginManager.GetPlugin(PluginManager.GetFactory("OutputPrinter"));
        Assert.Equal("NoPrinterSelected", Assert.Throws<UserException>(() => plugin.Begin(settings)).Message);

        // A printer chosen before (choosing it asks the spooler for its ticket).
        typeof(OutputPrinterSettings).GetField("_printerName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, "Office");
        var context = plugin.Begin(settings);
        context.Stream = new StreamContext(new GlobalContext());
        Assert.True(SpinWait.SpinUntil(() => settings.PrintException != null, 10000));
        Assert.Contains("print spooler is not running", Assert.ThrowsAny<Exception>(() => plugin.Run(context)).Message);
    }

    // A project with a printer output loads (Project.Load writes each step to take its footprint): the settings are
    // written with the chosen printer's ticket saved in the data folder, and read back with it (the print-ticket
    // stand-in keeps what they set of it: the copies).
    [Fact]
    public void PrinterSettingsAndTicketAreWrittenAndReadBack()
    {
        Assert.True(PluginManager.Load("DraneTia.Printer.dll"));
        SystemVariables.SetDataDir(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "printer-" + Guid.NewGuid().ToString("N"))).FullName);
        try
        {
            var settings = (OutputPrinterSettings)PluginManager.CreateSettings("OutputPrinter");
            settings.CopyCount = 3;
            typeof(OutputPrinterSettings).GetField("_printerName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, "Office");
            var ticket = typeof(OutputPrinterSettings).GetField("printTicket");
            ticket.SetValue(settings, Activator.CreateInstance(ticket.FieldType));

            var read = (OutputPrinterSettings)PluginManager.CreateSettings("OutputPrinter");
            using (var xml = XmlReader.Create(new StringReader(Written(settings))))
            {
                xml.MoveToContent();
                read.Read(xml);
            }
            Assert.Equal(("Office", 3), (read.PrinterName, read.CopyCount));
            Assert.Equal(3, ticket.FieldType.GetProperty("CopyCount").GetValue(ticket.GetValue(read)));
        }
        finally
        {
            Directory.Delete(SystemVariables.GetDataDir(), true);
            SystemVariables.SetDataDir(null);
        }
    }

    private static string Written(Settings settings)
    {
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text))
        {
            xml.WriteStartElement("Plugin");
            settings.Write(xml);
        }
        return text.ToString();
    }

    [Fact]
    public void ScalingParsesDisplayNamesAndStoredEnumNames()
    {
        // The display list maps back by position; the stored form (PrintScaling.ToString(), as the
        // settings and the user defaults write it) maps back too; anything else is ActualSize.
        Assert.Equal(new[] { PrintScaling.ActualSize, PrintScaling.fitPrinter, PrintScaling.fitERLPI }, PrintScalingHelper.All.Select(PrintScalingHelper.Parse).ToArray());
        Assert.Equal(PrintScaling.fitPrinter, PrintScalingHelper.Parse(PrintScaling.fitPrinter.ToString()));
        Assert.Equal(PrintScaling.fitERLPI, PrintScalingHelper.Parse("FITERLPI"));
        Assert.Equal(PrintScaling.ActualSize, PrintScalingHelper.Parse(null));
    }
}
