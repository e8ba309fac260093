/*
 * Wraps one Syncfusion IWorksheet and translates the app's calls into writes on its Range, Rows
 * and Columns. Cells are addressed either by A1-style strings such as "A1:C1" or by row and column
 * numbers. Cell methods set one value or style on the addressed cell or range. SetColumnWidth(int,
 * int) and SetVerticalAlignmentTop first check the column against the count of the Columns
 * collection, and do nothing when it is out of range.
 */
using DrateTo.ServiceInterfaces;
using System;
using System.Collections;
using System.Linq;
using Syncfusion.XlsIO;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public class ExcelWorksheet : IExcelWorksheet
    {
        IWorksheet _worksheet;

        public ExcelWorksheet(IWorksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public void SetText(string range, string text, bool wrapText = false)
        {
            _worksheet.Range[range].Text = text;

            if (wrapText)
            {
                _worksheet.Range[range].WrapText = true;
            }
        }

        /// <summary>
        /// XlsIO's Range indexer takes one-based numbers, so (1, 1) is cell A1.
        /// </summary>
        public void SetText(int row, int column, string text, bool wrapText = false)
        {
            _worksheet.Range[row, column].Text = text;

            if (wrapText)
            {
                _worksheet.Range[row, column].WrapText = true;
            }
        }

        public void SetNumber(int row, int column, double number)
        {
            _worksheet.Range[row, column].Number = number;
        }

        public void SetDate(int row, int column, DateTime date)
        {
            _worksheet.Range[row, column].DateTime = date;
        }

        /// <summary>
        /// Vertical here means rotated text: the cell is centred horizontally and its text is
        /// turned 90 degrees.
        /// </summary>
        public void SetVerticalAlignment(int row, int column)
        {
            _worksheet.Range[row, column].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
            _worksheet.Range[row, column].CellStyle.Rotation = 90;
        }

        public void SetVerticalAlignmentTop(int column)
        {
            // Checks the index against the Columns collection's count, so a column at or past that
            // count is skipped without any change.
            var columnCount = _worksheet.Columns.Count();
            if (column < columnCount)
            {
                _worksheet.Columns[column].CellStyle.VerticalAlignment = ExcelVAlign.VAlignTop;
            }
        }

        public void SetBold(int row, int column, bool isBold = true)
        {
            _worksheet.Range[row, column].CellStyle.Font.Bold = isBold;
        }

        public void SetStrikethrough(int row, int column, bool isStrikethrough = true)
        {
            _worksheet.Range[row, column].CellStyle.Font.Strikethrough = isStrikethrough;
        }

        public void SetColorRed(int row, int column)
        {
            _worksheet.Range[row, column].CellStyle.Font.Color = ExcelKnownColors.Red;
        }

        /// <summary>
        /// Column width applies to the whole column, so the row only picks which cell the column is
        /// reached through.
        /// </summary>
        public void SetColumnWidth(int row, int column, int width)
        {
            _worksheet.Range[row, column].ColumnWidth = width;
        }

        public void CenterHorizontal(string range)
        {
            _worksheet.Range[range].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        }

        public void LeftHorizontal(int row, int column)
        {
            _worksheet.Range[row, column].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignLeft;
        }

        public void SetIndentLevel(int row, int column, int indentLevel)
        {
            _worksheet.Range[row, column].CellStyle.IndentLevel = indentLevel;
        }

        public void CenterHorizontal(int row, int column)
        {
            _worksheet.Range[row, column].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        }

        public void Merge(string range)
        {
            _worksheet.Range[range].Merge();
        }

        public void Merge(int row)
        {
            _worksheet.Rows[row].Merge();
        }

        public void AutoFitRow(int row)
        {
        }

        public void AutoFitColumn(int column)
        {
        }

        public void SetColumnWidth(int column, int width)
        {
            var columnCount = _worksheet.Columns.Count();

            if (column < columnCount)
            {
                _worksheet.Columns[column].ColumnWidth = width;
            }
        }

        /// <summary>
        /// Adds to the current height, e.g. a 15-point row with an increase of 5 becomes 20.
        /// </summary>
        public void IncreaseRowHeight(int row, int increase)
        {
            _worksheet.Rows[row].RowHeight += increase;
        }

        /// <summary>
        /// Adds to the current width instead of replacing it. Unlike SetColumnWidth(int, int),
        /// there is no bounds check, so the index must lie within Columns.
        /// </summary>
        public void IncreaseColumnWidth(int column, int increase)
        {
            _worksheet.Columns[column].ColumnWidth += increase;
        }

        public void AutoFitColumns()
        {
        }

        public void AutoFitRows()
        {
        }

        /// <summary>
        /// Passes the items, start cell and header flag straight to XlsIO's ImportData and returns
        /// its result.
        /// </summary>
        public int ImportData(IEnumerable data, int firstRow, int firstColumn, bool includeHeader)
        {
            return _worksheet.ImportData(data, firstRow, firstColumn, includeHeader);
        }

        public void SetBackground(IExcelWorkbook workbook, int row, int column, int index)
        {
            // index is a palette slot. The boxed value from GetPaletteColor is cast back to
            // Syncfusion's Color, so workbook must return that type, as ExcelWorkbook does.
            _worksheet.Range[row, column].CellStyle.Color = (Syncfusion.Drawing.Color)workbook.GetPaletteColor(index);
        }
    }
}
