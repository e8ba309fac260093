/*
 * Wraps a Syncfusion IWorkbook for the app's workbook interface, handing out ExcelWorksheet
 * wrappers for its sheets and saving it to the write stream of a storage file wrapper. Palette
 * colors are read and written by index. GetPaletteColor returns the native Color boxed as object,
 * so ExcelWorksheet.SetBackground can cast it back. Close drops the wrapped workbook, so it must
 * be the last call.
 */
using DrateTo.ServiceInterfaces;
using System;
using System.IO;
using System.Threading.Tasks;
using Syncfusion.XlsIO;
using Syncfusion.Drawing;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public class ExcelWorkbook : IExcelWorkbook
    {
        IWorkbook _workbook;

        public object GetPaletteColor(int index)
        {
            return _workbook.Palette[index];
        }

        public ExcelWorkbook(IWorkbook workbook)
        {
            _workbook = workbook;
        }

        public void Close()
        {
            _workbook.Close();

            if (_workbook is IDisposable disposable)
                disposable.Dispose();
            
            _workbook = null;
        }

        public IExcelWorksheet CreateWorksheet(string name)
        {
            return new ExcelWorksheet(_workbook.Worksheets.Create(name));
        }
        
        public IExcelWorksheet GetWorksheet(string name)
        {
            return new ExcelWorksheet(_workbook.Worksheets[name]);
        }
        
        /// <summary>
        /// Reuses the named sheet when the indexer finds one, and adds a new sheet of that name
        /// otherwise.
        /// </summary>
        public IExcelWorksheet GetOrCreateWorksheet(string name)
        {
            var worksheet = _workbook.Worksheets[name];

            if (worksheet != null)
                return new ExcelWorksheet(worksheet);
            else
                return CreateWorksheet(name);
        }

        public async Task Save(IStorageFileWrapper storageFile)
        {
            using (Stream nativeFile = await storageFile.OpenStreamForWriteAsync())
                _workbook.SaveAs(nativeFile);
        }

        public async Task SaveAsCsv(IStorageFileWrapper storageFile)
        {
            // The second argument is the CSV separator, here a comma.
            using (Stream nativeFile = await storageFile.OpenStreamForWriteAsync())
                _workbook.SaveAs(nativeFile, ",");
        }

        public void SetPaletteColor(int index, byte alpha, byte red, byte green, byte blue)
        {
            _workbook.SetPaletteColor(index, Color.FromArgb(alpha, red, green, blue));
        }
    }
}
