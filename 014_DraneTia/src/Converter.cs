using System.IO;

using IPSxCore;

using Aspose.Words;
using Aspose.Cells;
using Aspose.Slides;
using Aspose.Slides.Export;

namespace DraneTia
{
    public static class Converter
    {

        static bool _hasLicense;

        public static void Initialize()
        {
            // Licensing runs once per process. The flag is set only after all three licenses load,
            // so if any SetLicense call throws, the next conversion tries again.
            if (_hasLicense)
            {
                return;
            }

            //Aspose.Words
            new Aspose.Words.License().SetLicense("Aspose.Total.NET.lic");

            //Aspose.Cells
            new Aspose.Cells.License().SetLicense("Aspose.Total.NET.lic");

            //Aspose.Slides
            new Aspose.Slides.License().SetLicense("Aspose.Total.NET.lic");

            _hasLicense = true;

        }

        private static string GetTempPath()
        {
            // Converted files go into an application subfolder of the system temp directory, which
            // is created on first use.
            string tempPath = Path.Combine(Path.GetTempPath(), SystemVariables.AppRootDir);
            if(Directory.Exists(tempPath) == false)
            {
                Directory.CreateDirectory(tempPath);
            }

            // A fresh GUID name keeps concurrent or repeated conversions from overwriting each
            // other's output.
            return Path.Combine(tempPath, $"{System.Guid.NewGuid().ToString()}.pdf");
        }

        /// <summary>
        /// Converts Word files into a temporary PDF file.
        /// </summary>
        /// <param name="source">File to convert.</param>
        /// <returns>Path of converted PDF file.</returns>
        public static string ConvertWords(string source)
        {
            Initialize();

            string temp = GetTempPath();
            Aspose.Words.Document document = new Aspose.Words.Document(source);
            // No format is passed here, so the output format comes from the .pdf extension of the
            // temp path.
            document.Save(temp);

            return temp;
        }
        /// <summary>
        /// Converts Excel files into a temporary PDF file.
        /// </summary>
        /// <param name="source">File to convert.</param>
        /// <returns>Path of converted PDF file.</returns>
        public static string ConvertCells(string source)
        {
            Initialize();

            string temp = GetTempPath();
            Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(source);
            // Only the first worksheet is switched to A3, and the other sheets keep their own page
            // setup. A workbook with no worksheets makes this index throw.
            workbook.Worksheets[0].PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA3;

            workbook.Save(temp, Aspose.Cells.SaveFormat.Pdf);

            return temp;
        }
        /// <summary>
        /// Converts PowerPoint files into a temporary PDF file.
        /// </summary>
        /// <param name="source">File to convert.</param>
        /// <returns>Path of converted PDF file.</returns>
        public static string ConvertSlides(string source)
        {
            Initialize();

            string temp = GetTempPath();
            Presentation presentation = new Presentation(source);
            // Unlike Words, the PDF format is passed explicitly here.
            presentation.Save(temp, Aspose.Slides.Export.SaveFormat.Pdf);

            return temp;
        }

    }
}
