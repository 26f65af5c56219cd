// Stand-in for Excel's interop types (Microsoft.Office.Interop.Excel) and Office's command bars
// (Microsoft.Office.Core), which can't be had here: only the members that src/ calls, over one
// worksheet whose cells the host program reads from a CSV file.
using System.Data;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application(Worksheet sheet)
        {
            ActiveSheet = sheet;
        }

        public object ActiveSheet { get; private set; }

        // The stand-in has no cell selection.
        public object Selection
        {
            get { return null; }
        }
    }

    public class Worksheet
    {
        // Columns A to Z; row 1 of the sheet is Rows[0].
        public Worksheet(DataTable cells)
        {
            Cells = cells;
        }

        public DataTable Cells { get; private set; }

        public Range get_Range(object Cell1, object Cell2)
        {
            return new Range(this, Cell1.ToString(), (Cell2 ?? Cell1).ToString());
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int firstColumn, firstRow, lastColumn, lastRow;

        internal Range(Worksheet sheet, string cell1, string cell2)
        {
            this.sheet = sheet;
            Parse(cell1, out firstColumn, out firstRow);
            Parse(cell2, out lastColumn, out lastRow);
        }

        private static void Parse(string cell, out int column, out int row)
        {
            column = char.ToUpperInvariant(cell[0]) - 'A';
            row = int.Parse(cell.Substring(1));
        }

        // The text of the range's first cell, as the sheet shows it.
        public object Text
        {
            get
            {
                DataTable cells = sheet.Cells;
                if (firstRow < 1 || firstRow > cells.Rows.Count || firstColumn < 0 || firstColumn >= cells.Columns.Count)
                    return "";
                return cells.Rows[firstRow - 1][firstColumn].ToString();
            }
        }

        public int Count
        {
            get { return (lastColumn - firstColumn + 1) * (lastRow - firstRow + 1); }
        }

        // The filled block of the sheet: from A1 to the last row and column.
        public Range CurrentRegion
        {
            get
            {
                char last = (char)('A' + sheet.Cells.Columns.Count - 1);
                return new Range(sheet, "A1", last.ToString() + sheet.Cells.Rows.Count);
            }
        }
    }
}

namespace Microsoft.Office.Core
{
    public class CommandBar
    {
    }

    public class CommandBarButton
    {
        public bool Visible { get; set; }
    }
}
