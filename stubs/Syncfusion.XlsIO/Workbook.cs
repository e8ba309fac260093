// Stands in for Syncfusion.XlsIO's IWorkbook / IWorksheets (paid package): a ClosedXML workbook with a
// 56-entry colour palette, saved as .xlsx or as delimited text.
using System.Text;
using ClosedXML.Excel;
using Syncfusion.Drawing;

namespace Syncfusion.XlsIO
{
    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        /// <summary>The workbook's 56 palette colours (index 0 is Excel's indexed colour 8).</summary>
        Color[] Palette { get; }

        void SetPaletteColor(int index, Color color);

        /// <summary>Writes the workbook to <paramref name="stream"/> as an .xlsx file.</summary>
        void SaveAs(Stream stream);

        /// <summary>Writes the active worksheet to <paramref name="stream"/> as text, cells split by <paramref name="separator"/>.</summary>
        void SaveAs(Stream stream, string separator);

        void Close();
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }

        /// <summary>The sheet with this name, or null when there is none.</summary>
        IWorksheet this[string name] { get; }

        IWorksheet Create(string name);
    }

    sealed class Workbook : IWorkbook, IWorksheets
    {
        // Excel's default palette (the indexed colours 8 to 63 of the SpreadsheetML styles part).
        internal static readonly int[] DefaultPalette =
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333,
        };

        XLWorkbook _book;
        readonly Color[] _palette = DefaultPalette.Select(Color.FromRgb).ToArray();

        internal Workbook(XLWorkbook book)
        {
            _book = book;
        }

        internal bool Saved { get; private set; }

        internal bool IsClosed => _book == null;

        XLWorkbook Book => _book ?? throw new ObjectDisposedException(nameof(IWorkbook), "The workbook has been closed.");

        public IWorksheets Worksheets => this;

        public Color[] Palette => _palette;

        IWorksheet IWorksheets.this[int index] => new Worksheet(Book.Worksheet(index + 1));

        IWorksheet IWorksheets.this[string name] => Book.TryGetWorksheet(name, out var sheet) ? new Worksheet(sheet) : null;

        IWorksheet IWorksheets.Create(string name) => new Worksheet(Book.AddWorksheet(name));

        /// <summary>
        /// Only this array changes. IFont.Color reads DefaultPalette, and SaveAs writes the
        /// ClosedXML book without this array, so a replaced entry shows up in no cell. In
        /// Syncfusion XlsIO, cells coloured by that index take the new colour.
        /// </summary>
        public void SetPaletteColor(int index, Color color)
        {
            if (index < 0 || index >= _palette.Length)
                throw new ArgumentOutOfRangeException(nameof(index), index, $"The palette has {_palette.Length} entries.");
            _palette[index] = color;
        }

        public void SaveAs(Stream stream)
        {
            ArgumentNullException.ThrowIfNull(stream);
            Book.SaveAs(stream);
            Saved = true;
        }

        public void SaveAs(Stream stream, string separator)
        {
            ArgumentNullException.ThrowIfNull(stream);
            ArgumentException.ThrowIfNullOrEmpty(separator);

            var sheet = Book.Worksheets.FirstOrDefault(s => s.TabActive) ?? Book.Worksheet(1);
            using (var writer = new StreamWriter(stream, new UTF8Encoding(true), 4096, leaveOpen: true))
            {
                var last = sheet.LastCellUsed();
                if (last != null)
                {
                    for (int row = 1; row <= last.Address.RowNumber; row++)
                    {
                        var fields = Enumerable.Range(1, last.Address.ColumnNumber)
                            .Select(column => Quote(sheet.Cell(row, column).GetFormattedString(), separator));
                        writer.Write(string.Join(separator, fields));
                        writer.Write("\r\n");
                    }
                }
            }
            Saved = true;
        }

        static string Quote(string field, string separator)
        {
            if (field.Contains(separator) || field.Contains('"') || field.Contains('\n') || field.Contains('\r'))
                return "\"" + field.Replace("\"", "\"\"") + "\"";
            return field;
        }

        public void Close()
        {
            _book?.Dispose();
            _book = null;
        }
    }
}
