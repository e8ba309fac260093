/*
 * Creates Syncfusion XlsIO workbooks from a lazily created ExcelEngine that is shared until Close,
 * and wraps each workbook in an ExcelWorkbook. Close closes the given workbook and disposes the
 * engine without throwing for unsaved work, so the next CreateWorkbook starts a new engine.
 * Dispose releases any engine still open.
 */
using DrateTo.ServiceInterfaces;
using System;
using Syncfusion.XlsIO;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public class ExcelService : IExcelService, IDisposable
    {
        ExcelEngine _excelEngine;

        public IExcelWorkbook CreateWorkbook(string firstSheetName)
        {
            IApplication application = (_excelEngine ?? (_excelEngine = new ExcelEngine())).Excel;
            application.DefaultVersion = ExcelVersion.Excel2016;
            IWorkbook workbook = null;

            // With a name, the single default sheet is renamed. Otherwise it keeps the library's
            // default name.
            if (!string.IsNullOrEmpty(firstSheetName))
            {
                //Creates a workbook with a single worksheet
                workbook = application.Workbooks.Create(1);
                workbook.Worksheets[0].Name = firstSheetName;
            }
            else
            {
                workbook = application.Workbooks.Create(1);
            }

            return new ExcelWorkbook(workbook);
        }

        public void Close(IExcelWorkbook workbook)
        {
            workbook.Close();
            _excelEngine.ThrowNotSavedOnDestroy = false;
            _excelEngine.Dispose();
            _excelEngine = null;
        }

        public void Dispose()
        {
            _excelEngine?.Dispose();
        }
    }
}
