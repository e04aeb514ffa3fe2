// Stand-in for Aspose.Cells (a paid spreadsheet library that can't be had): workbooks held as grids of values,
// read and written through ClosedXML (.xlsx), read through ExcelDataReader (.xls), or as delimited text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using ExcelDataReader;

namespace Aspose.Cells
{
    public class TxtLoadOptions
    {
        public string SeparatorString { get; set; } = ",";
        public Encoding Encoding { get; set; }
    }

    public class TxtSaveOptions
    {
        public string SeparatorString { get; set; } = ",";
        public Encoding Encoding { get; set; }
    }

    public class WorksheetCollection : List<Worksheet>
    {
    }

    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        /// <summary>Opens a spreadsheet file: .xls through ExcelDataReader, others (.xlsx) through ClosedXML.</summary>
        public Workbook(string file)
        {
            if (Path.GetExtension(file).Equals(".xls", StringComparison.OrdinalIgnoreCase))
            {
                using (FileStream stream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
                    do
                    {
                        var sheet = new Worksheet(reader.Name);
                        for (int r = 0; reader.Read(); r++)
                            for (int c = 0; c < reader.FieldCount; c++)
                                if (reader.GetValue(c) != null)
                                    sheet.Cells.Set(r, c, Convert.ToString(reader.GetValue(c)));
                        Worksheets.Add(sheet);
                    } while (reader.NextResult());
                return;
            }
            using (var wb = new XLWorkbook(file))
                foreach (IXLWorksheet ws in wb.Worksheets)
                {
                    var sheet = new Worksheet(ws.Name);
                    foreach (IXLCell cell in ws.CellsUsed())
                        sheet.Cells.Set(cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1, cell.GetFormattedString());
                    Worksheets.Add(sheet);
                }
        }

        /// <summary>Opens delimited text as a single sheet named after the file.</summary>
        public Workbook(string file, TxtLoadOptions options)
        {
            var sheet = new Worksheet(Path.GetFileNameWithoutExtension(file));
            string sep = string.IsNullOrEmpty(options?.SeparatorString) ? "," : options.SeparatorString;
            string[] lines = File.ReadAllLines(file, options?.Encoding ?? Encoding.Default);
            for (int r = 0; r < lines.Length; r++)
            {
                List<string> fields = SplitLine(lines[r], sep);
                for (int c = 0; c < fields.Count; c++)
                    if (fields[c].Length > 0)
                        sheet.Cells.Set(r, c, fields[c]);
            }
            Worksheets.Add(sheet);
        }

        /// <summary>Writes an .xlsx workbook; the older binary .xls format can only be read.</summary>
        public void Save(string file)
        {
            if (Path.GetExtension(file).Equals(".xls", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Saving in the .xls format is not supported: " + file);
            using (var wb = new XLWorkbook())
            {
                foreach (Worksheet sheet in Worksheets)
                {
                    IXLWorksheet ws = wb.Worksheets.Add(sheet.Name);
                    for (int r = 0; r <= sheet.Cells.MaxDataRow; r++)
                        for (int c = 0; c < sheet.Cells.RowValues(r).Count; c++)
                            if (sheet.Cells.RowValues(r)[c] != null)
                                ws.Cell(r + 1, c + 1).Value = sheet.Cells.RowValues(r)[c].ToString();
                }
                wb.SaveAs(file);
            }
        }

        /// <summary>The stand-in renders no sheets: a PDF is refused.</summary>
        public void Save(string file, SaveFormat format)
        {
            throw new NotSupportedException("The spreadsheet stand-in renders no " + format + ": " + file);
        }

        /// <summary>Writes the first sheet as delimited text, quoting fields that hold the separator or quotes.</summary>
        public void Save(string file, TxtSaveOptions options)
        {
            string sep = string.IsNullOrEmpty(options?.SeparatorString) ? "," : options.SeparatorString;
            Cells cells = Worksheets[0].Cells;
            var text = new StringBuilder();
            for (int r = 0; r <= cells.MaxDataRow; r++)
            {
                text.Append(string.Join(sep, cells.RowValues(r).Select(v =>
                {
                    string s = v?.ToString() ?? "";
                    return s.Contains(sep) || s.Contains("\"") || s.Contains("\n") ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
                })));
                text.Append("\r\n");
            }
            File.WriteAllText(file, text.ToString(), options?.Encoding ?? Encoding.Default);
        }

        private static List<string> SplitLine(string line, string sep)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (quoted)
                {
                    if (line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else if (line[i] == '"') quoted = false;
                    else field.Append(line[i]);
                }
                else if (line[i] == '"' && field.Length == 0) quoted = true;
                else if (string.CompareOrdinal(line, i, sep, 0, sep.Length) == 0)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    i += sep.Length - 1;
                }
                else field.Append(line[i]);
            }
            fields.Add(field.ToString());
            return fields;
        }
    }

    public class Worksheet
    {
        public Worksheet(string name)
        {
            Name = name;
            Cells = new Cells();
        }

        public string Name { get; set; }

        public Cells Cells { get; }

        public PageSetup PageSetup { get; } = new PageSetup();
    }

    public enum SaveFormat
    {
        Pdf,
    }

    public enum PaperSizeType
    {
        PaperA4,
        PaperA3,
    }

    /// <summary>The sheet's page setup, kept for printing (which the stand-in does not do).</summary>
    public class PageSetup
    {
        public PaperSizeType PaperSize { get; set; }
    }
}
