// Stands in for Syncfusion.XlsIO's IStyle / IFont / ExcelHAlign / ExcelVAlign / ExcelKnownColors (paid
// package): formatting written straight onto the cells of a ClosedXML range.
using ClosedXML.Excel;
using Syncfusion.Drawing;

namespace Syncfusion.XlsIO
{
    public enum ExcelHAlign
    {
        HAlignLeft,
        HAlignCenter,
    }

    public enum ExcelVAlign
    {
        VAlignTop,
    }

    /// <summary>Excel's fixed indexed colours; the number is the index into Excel's default palette (8 = first entry).</summary>
    public enum ExcelKnownColors
    {
        Red = 10,
    }

    /// <summary>
    /// HorizontalAlignment and VerticalAlignment cannot be read back here. Syncfusion XlsIO's
    /// IStyle has a getter for both as well.
    /// </summary>
    public interface IStyle
    {
        /// <summary>Solid background fill of the cells.</summary>
        Color Color { get; set; }

        IFont Font { get; }

        /// <summary>Write-only: the callers only assign it.</summary>
        ExcelHAlign HorizontalAlignment { set; }

        /// <summary>Write-only: the callers only assign it.</summary>
        ExcelVAlign VerticalAlignment { set; }

        int IndentLevel { get; set; }

        /// <summary>Text rotation in degrees (0 to 180, or 255 for stacked text).</summary>
        int Rotation { get; set; }
    }

    public interface IFont
    {
        bool Bold { get; set; }
        bool Strikethrough { get; set; }
        /// <summary>Write-only: the callers only assign it.</summary>
        ExcelKnownColors Color { set; }
    }

    sealed class Style : IStyle, IFont
    {
        readonly IXLRange _range;

        internal Style(IXLRange range)
        {
            _range = range;
        }

        IXLStyle First => _range.FirstCell().Style;

        public Color Color
        {
            get
            {
                var fill = First.Fill.BackgroundColor;
                if (fill.ColorType != XLColorType.Color)
                    return default;
                var c = fill.Color;
                return Color.FromArgb(c.A, c.R, c.G, c.B);
            }
            set
            {
                _range.Style.Fill.PatternType = XLFillPatternValues.Solid;
                _range.Style.Fill.BackgroundColor = XLColor.FromArgb(value.A, value.R, value.G, value.B);
            }
        }

        public IFont Font => this;

        public ExcelHAlign HorizontalAlignment
        {
            set => _range.Style.Alignment.Horizontal = value switch
            {
                ExcelHAlign.HAlignLeft => XLAlignmentHorizontalValues.Left,
                ExcelHAlign.HAlignCenter => XLAlignmentHorizontalValues.Center,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        public ExcelVAlign VerticalAlignment
        {
            set => _range.Style.Alignment.Vertical = value switch
            {
                ExcelVAlign.VAlignTop => XLAlignmentVerticalValues.Top,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        public int IndentLevel
        {
            get => First.Alignment.Indent;
            set => _range.Style.Alignment.Indent = value;
        }

        public int Rotation
        {
            get => First.Alignment.TextRotation;
            set => _range.Style.Alignment.TextRotation = value;
        }

        bool IFont.Bold
        {
            get => First.Font.Bold;
            set => _range.Style.Font.Bold = value;
        }

        bool IFont.Strikethrough
        {
            get => First.Font.Strikethrough;
            set => _range.Style.Font.Strikethrough = value;
        }

        ExcelKnownColors IFont.Color
        {
            set
            {
                // The index is looked up in the fixed DefaultPalette, not in the workbook's own
                // palette, so SetPaletteColor has no effect on font colours here. In Syncfusion
                // XlsIO, known colours follow the workbook palette. Red = 10 gives index 2.
                int index = (int)value - 8;
                if (index < 0 || index >= Workbook.DefaultPalette.Length)
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
                int rgb = Workbook.DefaultPalette[index];
                _range.Style.Font.FontColor = XLColor.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
            }
        }
    }
}
