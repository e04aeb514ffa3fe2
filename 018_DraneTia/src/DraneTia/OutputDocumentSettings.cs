using System.Collections.Generic;
using IDRSNET;
using IPSxCore;
using IdrsExtensions;

namespace DraneTia
{
    /// <summary>The kinds of XPS the output writes: those of the PDF output, by the same codes.</summary>
    public static class XpsType
    {
        public static IList<PdfTypeEx> All => PdfTypeEx.All;
    }

    // The settings of the XPS, Word, RTF, Excel, PowerPoint and text outputs, as their editors
    // (IdrsProcessing.Output*Control) read and write them. The factories and plug-ins of these
    // outputs are not in the sources: nothing creates these settings yet.

    public class OutputXpsSettings : OutputSettings
    {
        private CXpsOutputParams outputParameters;

        public OutputXpsSettings(PluginFactory factory)
            : base(factory)
        {
            OutputCommonSettings = new OutputCommonSettings(CommonSettingsUse.JpegQualityFactor);
            OutputIhqcSettings = new OutputIhqcSettings();
            XpsType = PdfTypeEx.All[0];
        }

        public PdfTypeEx XpsType { get; set; }
        public bool CreateBookmark { get; set; }
        public bool IncludeGraphics { get; set; }
        public bool RetainColorText { get; set; }
        public OutputCommonSettings OutputCommonSettings { get; set; }
        public OutputIhqcSettings OutputIhqcSettings { get; set; }

        public override COutputParams GetOutputParameters() => outputParameters;

        public void UpdateOutputParameters()
        {
            ImageOnly = XpsType.Type == PageDisplay.ImageOnly;
            OutputIhqcSettings.IhqcIsEnabled = XpsType.Type == PageDisplay.Ihqc;
            OutputIhqcSettings.UpdateOutputParameters();
            outputParameters = new CXpsOutputParams(XpsType.Type)
            {
                CreateBookmarks = CreateBookmark,
                CompressionQuality = XpsType.Type == PageDisplay.Ihqc
                    ? OutputIhqcSettings.QualityFactor
                    : OutputCommonSettings.JpegQualityFactor.ToCompressionQuality()
            };
        }
    }

    public class OutputWordSettings : OutputSettings
    {
        private CDocxOutputParams outputParameters;

        public OutputWordSettings(PluginFactory factory)
            : base(factory)
        {
        }

        public PageLayout Layout { get; set; }
        public DocumentSize PageSize { get; set; }
        public Orientation Orientation { get; set; }

        public override COutputParams GetOutputParameters() => outputParameters;

        public void UpdateOutputParameters(bool addImageAsPageBackground)
        {
            outputParameters = new CDocxOutputParams(Layout) { AddImageAsPageBackground = addImageAsPageBackground };
        }
    }

    public class OutputRtfSettings : OutputSettings
    {
        private CRtfOutputParams outputParameters;

        public OutputRtfSettings(PluginFactory factory)
            : base(factory)
        {
            OutputCommonSettings = new OutputCommonSettings(CommonSettingsUse.AddImageAsPageBackground);
        }

        public OutputCommonSettings OutputCommonSettings { get; set; }
        public bool MergeLines { get; set; }
        public bool IncludeGraphics { get; set; }
        public bool RetainColorText { get; set; }
        public bool RetainColorBack { get; set; }

        public override COutputParams GetOutputParameters() => outputParameters;

        public void UpdateOutputParameters()
        {
            outputParameters = new CRtfOutputParams { AddImageAsPageBackground = OutputCommonSettings.AddImageAsPageBackground };
        }
    }

    public class OutputExcelSettings : OutputSettings
    {
        private CXlsxOutputParams outputParameters;

        public OutputExcelSettings(PluginFactory factory)
            : base(factory)
        {
        }

        public SpreadsheetLayout Layout { get; set; }

        public override COutputParams GetOutputParameters() => outputParameters;

        public void UpdateOutputParameters()
        {
            outputParameters = new CXlsxOutputParams(Layout);
        }
    }

    public class OutputPowerPointSettings : OutputSettings
    {
        private CPptxOutputParams outputParameters;

        public OutputPowerPointSettings(PluginFactory factory)
            : base(factory)
        {
        }

        public SlideSize Layout { get; set; }

        public override COutputParams GetOutputParameters() => outputParameters;

        public void UpdateOutputParameters()
        {
            outputParameters = new CPptxOutputParams(Layout);
        }
    }

    public class OutputTextSettings : OutputSettings
    {
        private CTextOutputParams outputParameters;

        public OutputTextSettings(PluginFactory factory)
            : base(factory)
        {
        }

        public CharacterEncoding CharacterEncoding { get; set; }

        public override COutputParams GetOutputParameters() => outputParameters;

        public void UpdateOutputParameters()
        {
            outputParameters = new CTextOutputParams(CharacterEncoding);
        }
    }
}
