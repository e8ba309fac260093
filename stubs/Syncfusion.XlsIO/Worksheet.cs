// Stands in for Syncfusion.XlsIO's IWorksheet / IRange (paid package): cells, rows and columns of a
// ClosedXML worksheet, addressed with 1-based row/column numbers or A1-style addresses.
using System.Collections;
using System.Reflection;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IWorksheet
    {
        string Name { get; set; }

        /// <summary>The sheet's used range (cells with content or formatting); its indexers reach any cell of the sheet.</summary>
        IRange Range { get; }

        /// <summary>The rows of the used range, first used row at index 0.</summary>
        IRange[] Rows { get; }

        /// <summary>The columns of the used range, first used column at index 0.</summary>
        IRange[] Columns { get; }

        /// <summary>
        /// Writes one row per item of <paramref name="data"/> (one column per public readable property) from
        /// <paramref name="firstRow"/>/<paramref name="firstColumn"/>, under a row of property names when
        /// <paramref name="includePropertyNames"/> is set. Returns the number of items written.
        /// </summary>
        int ImportData(IEnumerable data, int firstRow, int firstColumn, bool includePropertyNames);
    }

    public interface IRange
    {
        /// <summary>The cell at a 1-based row and column of the sheet.</summary>
        IRange this[int row, int column] { get; }

        /// <summary>A cell or block of the sheet given as "B3" or "A1:D1".</summary>
        IRange this[string address] { get; }

        string Text { get; set; }
        double Number { get; set; }
        DateTime DateTime { get; set; }
        bool WrapText { get; set; }

        /// <summary>Width (in characters) of the sheet columns this range covers.</summary>
        double ColumnWidth { get; set; }

        /// <summary>Height (in points) of the sheet rows this range covers.</summary>
        double RowHeight { get; set; }

        IStyle CellStyle { get; }

        void Merge();
    }

    sealed class Worksheet : IWorksheet
    {
        readonly IXLWorksheet _sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        public string Name
        {
            get => _sheet.Name;
            set => _sheet.Name = value;
        }

        public IRange Range => new Range(_sheet, null);

        public IRange[] Rows
        {
            get
            {
                var used = _sheet.RangeUsed(XLCellsUsedOptions.All);
                return used == null ? Array.Empty<IRange>() : used.Rows().Select(r => (IRange)new Range(_sheet, r.AsRange())).ToArray();
            }
        }

        public IRange[] Columns
        {
            get
            {
                var used = _sheet.RangeUsed(XLCellsUsedOptions.All);
                return used == null ? Array.Empty<IRange>() : used.Columns().Select(c => (IRange)new Range(_sheet, c.AsRange())).ToArray();
            }
        }

        public int ImportData(IEnumerable data, int firstRow, int firstColumn, bool includePropertyNames)
        {
            ArgumentNullException.ThrowIfNull(data);

            var items = data.Cast<object>().ToList();
            var itemType = items.FirstOrDefault(i => i != null)?.GetType();
            if (itemType == null)
                return 0;

            var properties = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .ToArray();

            int row = firstRow;
            if (includePropertyNames)
            {
                for (int i = 0; i < properties.Length; i++)
                    _sheet.Cell(row, firstColumn + i).Value = properties[i].Name;
                row++;
            }

            foreach (var item in items)
            {
                for (int i = 0; i < properties.Length; i++)
                {
                    object value = item == null || !properties[i].DeclaringType.IsInstanceOfType(item) ? null : properties[i].GetValue(item);
                    _sheet.Cell(row, firstColumn + i).Value = ToCellValue(value);
                }
                row++;
            }
            return items.Count;
        }

        static XLCellValue ToCellValue(object value)
        {
            switch (value)
            {
                case null: return Blank.Value;
                case DateTimeOffset offset: return offset.DateTime;
                case Enum e: return e.ToString();
                case Guid g: return g.ToString();
                case char c: return c.ToString();
                default:
                    try { return XLCellValue.FromObject(value); }
                    catch (InvalidCastException) { return value.ToString(); }
            }
        }
    }

    sealed class Range : IRange
    {
        readonly IXLWorksheet _sheet;
        IXLRange _range;

        // A null range stands for the sheet's used range, looked up only when a member needs it.
        internal Range(IXLWorksheet sheet, IXLRange range)
        {
            _sheet = sheet;
            _range = range;
        }

        IXLRange Cells => _range ??= _sheet.RangeUsed(XLCellsUsedOptions.All) ?? _sheet.Range(1, 1, 1, 1);

        IXLCell First => Cells.FirstCell();

        public IRange this[int row, int column] => new Range(_sheet, _sheet.Range(row, column, row, column));

        public IRange this[string address] => new Range(_sheet, _sheet.Range(address));

        public string Text
        {
            get => First.GetFormattedString();
            set => Cells.Value = value == null ? Blank.Value : value;
        }

        public double Number
        {
            get => First.TryGetValue(out double number) ? number : 0;
            set => Cells.Value = value;
        }

        public DateTime DateTime
        {
            get => First.TryGetValue(out DateTime date) ? date : DateTime.MinValue;
            set => Cells.Value = value;
        }

        public bool WrapText
        {
            get => First.Style.Alignment.WrapText;
            set => Cells.Style.Alignment.WrapText = value;
        }

        public double ColumnWidth
        {
            get => _sheet.Column(Cells.RangeAddress.FirstAddress.ColumnNumber).Width;
            set => _sheet.Columns(Cells.RangeAddress.FirstAddress.ColumnNumber, Cells.RangeAddress.LastAddress.ColumnNumber).Width = value;
        }

        public double RowHeight
        {
            get => _sheet.Row(Cells.RangeAddress.FirstAddress.RowNumber).Height;
            set => _sheet.Rows(Cells.RangeAddress.FirstAddress.RowNumber, Cells.RangeAddress.LastAddress.RowNumber).Height = value;
        }

        public IStyle CellStyle => new Style(Cells);

        public void Merge()
        {
            Cells.Merge();
        }
    }
}
