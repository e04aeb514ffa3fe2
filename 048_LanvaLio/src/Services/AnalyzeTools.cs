/*
 * Turns the parsed JSON of an analysis result into typed field records and per-page rotation
 * values. GetFields reads the top-level Fields array and then every row of every table, applying
 * the same name and non-empty-text filter to both and tagging table fields with their table name
 * and zero-based row index. Bounding boxes arrive as comma-separated corner coordinates and become
 * Rectangle location-and-size values. AnalyzeField is the immutable record both paths build, and
 * DocumentProcessingResult calls these methods on its downloaded analysis JSON.
 */
using LanvaLio.FiniteStateMachines;
using LanvaLio.Messages;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace LanvaLio.Services
{
    internal static class AnalyzeExtractor
    {
        private const string AnalyzeFieldsTabField = "Fields";
        private const string AnalyzeFieldNameField = "Name";
        private const string AnalyzeFieldValueField = "Text";
        private const string AnalyzeFieldTypeField = "Type";
        private const string AnalyzeFieldStateField = "State";
        private const string AnalyzeFieldPageField = "Page";
        private const string AnalyzeFieldBoundingBoxField = "BoundingBox";

        private const string AnalyzeTablesTabField = "Tables";
        private const string AnalyzeTableRowsTabField = "Rows";
        private const string AnalyzeTableRowFieldsTabField = "Fields";
        private const string AnalyzeTableNameField = "Name";

        private const string AnalyzePagesTabField = "Pages";
        private const string AnalyzePageRotationField = "Rotation";

        /// <summary>
        /// A null fieldNames keeps every field; otherwise a field is kept only when its Name equals
        /// one of the given names exactly (ordinal, case-sensitive). Fields whose Text is null or
        /// empty are dropped. The result lists top-level fields first, then table fields table by
        /// table and row by row. State and Type strings go through Enum.Parse, which throws when
        /// the text names no member of the enum.
        /// </summary>
        public static IReadOnlyCollection<AnalyzeField> GetFields(JObject analyzeResult, IEnumerable<string> fieldNames)
        {
            IEnumerable<AnalyzeField> fields = ((JArray)analyzeResult[AnalyzeFieldsTabField])
                .Where(f => (fieldNames == null || fieldNames.Any(fn => string.Equals(fn, f[AnalyzeFieldNameField]?.ToString())))
                            && !string.IsNullOrEmpty(f[AnalyzeFieldValueField]?.ToString()))
                .Select(f => new AnalyzeField(name: f[AnalyzeFieldNameField]?.ToString(),
                        value: f[AnalyzeFieldValueField]?.ToString(),
                        page: f[AnalyzeFieldPageField].ToObject<int>(),
                        state: (AnalyzeField.FieldState)Enum.Parse(typeof(AnalyzeField.FieldState), f[AnalyzeFieldStateField]?.ToString()),
                        type: (AnalyzeField.FieldType)Enum.Parse(typeof(AnalyzeField.FieldType), f[AnalyzeFieldTypeField]?.ToString()),
                        boundingBox: ConvertToBoundingBoxCoordonates(f[AnalyzeFieldBoundingBoxField]?.ToString())));

            // Holds one lazy sequence per table row; none is evaluated until ToList runs at the
            // return.
            List<IEnumerable<AnalyzeField>> tableFields = new List<IEnumerable<AnalyzeField>>();
            foreach (var t in (JArray)analyzeResult[AnalyzeTablesTabField])
            {
                string tableName = t[AnalyzeTableNameField]?.ToString();
                int rIndex = 0;
                foreach (var r in (JArray)t[AnalyzeTableRowsTabField])
                {
                    // The Select below runs only when the final ToList enumerates it, after this
                    // loop has finished. If it captured rIndex directly, every row would get the
                    // last count. Copying it into a per-iteration local pins each row's own index,
                    // e.g. 0, 1, 2 for three rows.
                    int fieldRowIndex = rIndex;
                    string fieldTableName = tableName;
                    tableFields.Add(((JArray)r[AnalyzeTableRowFieldsTabField])
                        .Where(f => (fieldNames == null || fieldNames.Any(fn => string.Equals(fn, f[AnalyzeFieldNameField]?.ToString())))
                                    && !string.IsNullOrEmpty(f[AnalyzeFieldValueField]?.ToString()))
                        .Select(f => new AnalyzeField(name: f[AnalyzeFieldNameField]?.ToString(),
                                value: f[AnalyzeFieldValueField]?.ToString(),
                                page: f[AnalyzeFieldPageField].ToObject<int>(),
                                state: (AnalyzeField.FieldState)Enum.Parse(typeof(AnalyzeField.FieldState), f[AnalyzeFieldStateField]?.ToString()),
                                type: (AnalyzeField.FieldType)Enum.Parse(typeof(AnalyzeField.FieldType), f[AnalyzeFieldTypeField]?.ToString()),
                                boundingBox: ConvertToBoundingBoxCoordonates(f[AnalyzeFieldBoundingBoxField]?.ToString()),
                                table: fieldTableName,
                                tableRow: fieldRowIndex)));
                    rIndex++;
                }
            }

            // ToList materialises every deferred filter and projection here, so a parse error from
            // any field surfaces at this point rather than inside the loops above.
            return new System.Collections.ObjectModel.ReadOnlyCollection<AnalyzeField>(fields.Concat(tableFields.SelectMany(f => f)).ToList());
        }

        /// <summary>
        /// Returns one rotation per entry of the Pages array, in array order, so position n is the
        /// page index n used by GetPageRotation.
        /// </summary>
        public static IReadOnlyCollection<decimal> GetPageRotations(JObject analyzeResult)
        {
            return new System.Collections.ObjectModel.ReadOnlyCollection<decimal>(((JArray)analyzeResult[AnalyzePagesTabField])
                .Select(r => (decimal)r[AnalyzePageRotationField]).ToList());
        }

        /// <summary>
        /// Reads the value as x1,y1,x2,y2 and converts it to location and size, e.g. "10,20,110,70"
        /// becomes X 10, Y 20, width 100, height 50. A null or empty value means no box. Any count
        /// of parts other than four throws ArgumentException, and int.Parse throws on a part that
        /// is not an integer.
        /// </summary>
        private static Rectangle? ConvertToBoundingBoxCoordonates(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            var boundingBoxCoordonates = value.Split(',');
            if (boundingBoxCoordonates.Length != 4)
            {
                throw new ArgumentException("The value " + value + " can not be converted to bounding box coordonates.");
            }
            int x = int.Parse(boundingBoxCoordonates[0]);
            int y = int.Parse(boundingBoxCoordonates[1]);
            int x2 = int.Parse(boundingBoxCoordonates[2]);
            int y2 = int.Parse(boundingBoxCoordonates[3]);
            return new Rectangle(x, y, x2 - x, y2 - y);
        }
    }

    public sealed class AnalyzeField
    {
        /// <summary>
        /// Member names must match the State strings in the analysis JSON exactly, since GetFields
        /// parses them with Enum.Parse; the same holds for FieldType below.
        /// </summary>
        public enum FieldState
        {
            None,
            Extracted,
            Validated,
            Approved
        }

        public enum FieldType
        {
            Amount,
            Decimal,
            Date,
            CheckBoxGroup,
            Line
        }

        /// <summary>
        /// Builds a field outside any table, so Table stays null, TableRow stays 0 and
        /// IsPartOfATable is false.
        /// </summary>
        public AnalyzeField(string name, string value, int page, FieldState state, FieldType type, Rectangle? boundingBox)
        {
            Name = name;
            BoundingBox = boundingBox;
            Page = page;
            Value = value;
            State = state;
            Type = type;
        }

        /// <summary>
        /// Runs the non-table constructor first, then records the table name and the zero-based row
        /// index within that table.
        /// </summary>
        public AnalyzeField(string name, string value, int page, FieldState state, FieldType type, Rectangle? boundingBox,
            string table, int tableRow) : this(name, value, page, state, type, boundingBox)
        {
            State = state;
            Table = table;
            TableRow = tableRow;
        }

        public Rectangle? BoundingBox { get; }

        public string Name { get; }

        public int Page { get; }

        public string Value { get; }

        public FieldState State { get; }

        public FieldType Type { get; }

        public string Table { get; }

        public int TableRow { get; }

        /// <summary>
        /// Only fields built with a non-blank table name count as table fields.
        /// </summary>
        public bool IsPartOfATable => !string.IsNullOrWhiteSpace(Table);
    }
}
