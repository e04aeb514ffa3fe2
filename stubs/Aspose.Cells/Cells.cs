// Stand-in for Aspose.Cells (a paid spreadsheet library that can't be had): cells, ranges and search over a grid.
using System;
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class Cells
    {
        private readonly List<List<object>> _rows = new List<List<object>>();

        internal List<object> RowValues(int row) => row < _rows.Count ? _rows[row] : new List<object>();

        internal object Get(int row, int column)
        {
            return row < _rows.Count && column < _rows[row].Count ? _rows[row][column] : null;
        }

        internal void Set(int row, int column, object value)
        {
            while (_rows.Count <= row)
                _rows.Add(new List<object>());
            while (_rows[row].Count <= column)
                _rows[row].Add(null);
            _rows[row][column] = value;
        }

        public Cell this[int row, int column] => new Cell(this, row, column);

        /// <summary>Index of the last row that holds a value, -1 for an empty sheet.</summary>
        public int MaxDataRow
        {
            get
            {
                for (int r = _rows.Count - 1; r >= 0; r--)
                    if (_rows[r].Exists(v => v != null && v.ToString().Length > 0))
                        return r;
                return -1;
            }
        }

        /// <summary>Index of the last column that holds a value, -1 for an empty sheet.</summary>
        public int MaxDataColumn
        {
            get
            {
                int max = -1;
                foreach (List<object> row in _rows)
                    for (int c = row.Count - 1; c > max; c--)
                        if (row[c] != null && row[c].ToString().Length > 0)
                            max = c;
                return max;
            }
        }

        /// <summary>The block from A1 to the last row and column holding values.</summary>
        public Range MaxDisplayRange => new Range(this, 0, 0, MaxDataRow + 1, MaxDataColumn + 1);

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(this, firstRow, firstColumn, totalRows, totalColumns);
        }

        /// <summary>Whole columns (isVertical) or whole rows starting at firstIndex.</summary>
        public Range CreateRange(int firstIndex, int number, bool isVertical)
        {
            return isVertical
                ? new Range(this, 0, firstIndex, MaxDataRow + 1, number)
                : new Range(this, firstIndex, 0, number, MaxDataColumn + 1);
        }

        public void InsertRow(int rowIndex)
        {
            if (rowIndex < _rows.Count)
                _rows.Insert(rowIndex, new List<object>());
        }

        public void DeleteRow(int rowIndex)
        {
            if (rowIndex < _rows.Count)
                _rows.RemoveAt(rowIndex);
        }

        /// <summary>Searches the options' area row by row after previousCell; null when nothing matches.</summary>
        public Cell Find(object what, Cell previousCell, FindOptions findOptions)
        {
            CellArea area = findOptions?.Area ?? new CellArea { EndRow = MaxDataRow, EndColumn = MaxDataColumn };
            string text = what?.ToString() ?? "";
            for (int r = area.StartRow; r <= area.EndRow; r++)
                for (int c = area.StartColumn; c <= area.EndColumn; c++)
                {
                    if (previousCell != null && (r < previousCell.Row || (r == previousCell.Row && c <= previousCell.Column)))
                        continue;
                    string value = Get(r, c)?.ToString() ?? "";
                    bool match = findOptions?.LookAtType == LookAtType.EntireContent ? value == text : value.Contains(text);
                    if (match)
                        return new Cell(this, r, c);
                }
            return null;
        }
    }

    public class Range
    {
        private readonly Cells _cells;
        private readonly int _firstRow;
        private readonly int _firstColumn;

        internal Range(Cells cells, int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            _cells = cells;
            _firstRow = firstRow;
            _firstColumn = firstColumn;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int RowCount { get; }

        public int ColumnCount { get; }

        public Cell this[int row, int column] => new Cell(_cells, _firstRow + row, _firstColumn + column);
    }

    public class Cell
    {
        private readonly Cells _cells;

        internal Cell(Cells cells, int row, int column)
        {
            _cells = cells;
            Row = row;
            Column = column;
        }

        public int Row { get; }

        public int Column { get; }

        /// <summary>The cell address, e.g. "C2".</summary>
        public string Name => CellsHelper.ColumnIndexToName(Column) + (Row + 1);

        public object Value
        {
            get => _cells.Get(Row, Column);
            set => _cells.Set(Row, Column, value);
        }

        public string StringValue => Value?.ToString() ?? "";
    }

    public struct CellArea
    {
        public int StartRow;
        public int StartColumn;
        public int EndRow;
        public int EndColumn;
    }

    public enum LookInType { Formulas, Values, Comments }

    public enum LookAtType { Contains, StartWith, EndWith, EntireContent }

    public class FindOptions
    {
        internal CellArea? Area;

        public bool SearchNext { get; set; }

        public bool SeachOrderByRows { get; set; }

        public LookInType LookInType { get; set; }

        public LookAtType LookAtType { get; set; }

        public void SetRange(CellArea area)
        {
            Area = area;
        }
    }

    public static class CellsHelper
    {
        /// <summary>"A" is 0, "Z" 25, "AA" 26; throws for a name that is no column.</summary>
        public static int ColumnNameToIndex(string columnName)
        {
            int index = 0;
            foreach (char ch in columnName.Trim().ToUpperInvariant())
            {
                if (ch < 'A' || ch > 'Z')
                    throw new ArgumentException("Invalid column name: " + columnName);
                index = index * 26 + (ch - 'A' + 1);
            }
            if (index == 0)
                throw new ArgumentException("Invalid column name: " + columnName);
            return index - 1;
        }

        public static string ColumnIndexToName(int column)
        {
            string name = "";
            for (column++; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }
}
