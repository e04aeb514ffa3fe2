using System;
using System.Windows.Controls;
using IPSxCore;
using IPSxCore.iDRS;
using IdrsProcessing;

namespace DraneTia
{
    /// <summary>
    /// The constructor publishes itself as Instance. OutputPdfSettings passes Instance to its base,
    /// so this factory must exist before settings are created.
    /// </summary>
    public class OutputPdfFactory : IPSxCore.PluginFactory
    {
        internal static PluginFactory Instance { get; private set; }

        public OutputPdfFactory()
            : base()
        {
            Instance = this;
            base.Description = new PluginDescription("Output", "OutputPdf", "Output PDF", "Output documents as searchable PDF files", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new OutputPdf();
        }

        public override Settings CreateSettings()
        {
            return new OutputPdfSettings();
        }

        /// <summary>The iHQC editor for "OutputPdfiHQCControl" (with or without "IPSx"), the PDF editor otherwise.</summary>
        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            if (string.Equals(parameter as string, "OutputPdfiHQCControl", StringComparison.InvariantCultureIgnoreCase) || string.Equals(parameter as string, "IPSxOutputPdfiHQCControl", StringComparison.InvariantCultureIgnoreCase))
                return new OutputPdfiHQCControl(settings as OutputPdfSettings);
            return new OutputPdfControl(settings as OutputPdfSettings);
        }
    }

    /// <summary>Writes each document as a PDF through the OCR engine's document writer (OutputContext).</summary>
    public class OutputPdf : Plugin
    {
        public override PluginFactory Factory
        {
            get { return OutputPdfFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new OutputPdfContext((OutputPdfSettings)settings);
        }

        public override void Run(IPluginContext context)
        {
            ((OutputContext)context).AddImage(this);
        }

        public override void End(IPluginContext context)
        {
            ((OutputContext)context).End();
        }

        public override void Abort(IPluginContext context)
        {
            ((OutputContext)context).Abort();
        }
    }

    /// <summary>
    /// A PDF (PDF-A, iHQC) output's documents: each is named as the multipage image output names
    /// its files, "&lt;document guid&gt;_&lt;image index&gt;.pdf" in the output folder, and its pages are
    /// handed with config.xml to IPSxConsole.exe -exec, which writes it (OutputContext).
    /// </summary>
    public class OutputPdfContext : OutputContext
    {
        public OutputPdfContext(OutputPdfSettings settings)
            : base(settings)
        {
        }

        protected override void BeginDocument()
        {
            outputPath = System.IO.Path.Combine(((OutputPdfSettings)settings).Output, Stream.Global.Document.Guid + "_" + Stream.Global.ImageIndex + ".pdf");
            BeginDocument(outputPath);
        }

        protected override void EndDocument()
        {
            EndDocument(OutputPdfFactory.Instance.Name, settings.GetOutputParameters());
        }
    }

    /// <summary>The bookmark modes by their stored names.</summary>
    public static class BookmarksModeEx
    {
        public static bool Parse(string value, ref eBookmarksMode mode)
        {
            return Enum.TryParse(value, true, out mode);
        }

        public static string ToString(eBookmarksMode mode)
        {
            return mode.ToString();
        }
    }
}
