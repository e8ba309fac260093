using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// One sheet of a workbook, addressed by row and column.
    /// </summary>
    public interface IExcelWorksheet
    {
        void SetText(int row, int column, string text, bool wrapText = false);
        void SetNumber(int row, int column, double number);
        void SetDate(int row, int column, DateTime date);
        void SetVerticalAlignment(int row, int column);
        void SetVerticalAlignmentTop(int column);
        void SetBold(int row, int column, bool isBold = true);
        void SetStrikethrough(int row, int column, bool isStrikethrough = true);
        void SetColorRed(int row, int column);
        void SetColumnWidth(int column, int width);
        void CenterHorizontal(int row, int column);
        void LeftHorizontal(int row, int column);
        void SetIndentLevel(int row, int column, int indentLevel);
        void Merge(int row);
        void AutoFitRow(int row);
        void AutoFitColumns();
        void IncreaseRowHeight(int row, int increase);
        void IncreaseColumnWidth(int column, int increase);
        /// <summary>
        /// Fills the cell with the colour of the workbook's palette slot index.
        /// </summary>
        void SetBackground(IExcelWorkbook workbook, int row, int column, int index);
    }
}
