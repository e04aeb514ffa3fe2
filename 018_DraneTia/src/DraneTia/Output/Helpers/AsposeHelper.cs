using Aspose.Cells;

namespace DraneTia.Output.Helpers
{
    public class AsposeHelper
    {
        /// <summary>
        /// Returns the first-row cell whose entire value equals headerValue. Returns null for null
        /// or empty cells.
        /// </summary>
        public static Aspose.Cells.Cell FindColumn(Aspose.Cells.Cells cells, string headerValue)
        {
            if (cells == null || cells.MaxDisplayRange.RowCount == 0)
                return null;

            var options = new FindOptions
            {
                LookAtType = LookAtType.EntireContent,
                LookInType = LookInType.Values,
            };

            // The search covers row 0 across every displayed column, so matches in lower rows are
            // ignored.
            var area = new CellArea()
            {
                StartColumn = 0,
                EndColumn = cells.MaxDisplayRange.ColumnCount - 1,
                StartRow = 0,
                EndRow = 0,
            };

            options.SetRange(area);
            return cells.Find(headerValue, null, options);
        }

    }
}
