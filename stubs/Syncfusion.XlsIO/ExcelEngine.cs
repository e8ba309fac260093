// Stands in for Syncfusion.XlsIO's ExcelEngine / IApplication / IWorkbooks / ExcelVersion
// (paid package): creates ClosedXML workbooks and closes them when the engine is disposed.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    /// <summary>File format version new workbooks are meant for; ClosedXML always writes .xlsx (Excel 2007 and later).</summary>
    public enum ExcelVersion
    {
        Excel2016,
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        /// <summary>Creates a workbook holding <paramref name="worksheetCount"/> empty sheets named Sheet1, Sheet2, ...</summary>
        IWorkbook Create(int worksheetCount);
    }

    /// <summary>
    /// Owns the workbooks created through <see cref="Excel"/>. Dispose closes every workbook still open; when
    /// <see cref="ThrowNotSavedOnDestroy"/> is true (the default) and one of them was never saved, it then throws.
    /// </summary>
    public sealed class ExcelEngine : IDisposable
    {
        readonly Application _application = new Application();
        bool _disposed;

        public IApplication Excel
        {
            get
            {
                ObjectDisposedException.ThrowIf(_disposed, this);
                return _application;
            }
        }

        public bool ThrowNotSavedOnDestroy { get; set; } = true;

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;

            var open = _application.OpenWorkbooks.ToList();
            bool anyUnsaved = open.Any(w => !w.Saved);
            foreach (var workbook in open)
                workbook.Close();

            if (anyUnsaved && ThrowNotSavedOnDestroy)
                throw new InvalidOperationException("The Excel engine was disposed while a workbook was open and not saved.");
        }

        sealed class Application : IApplication, IWorkbooks
        {
            readonly List<Workbook> _workbooks = new List<Workbook>();

            public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Excel2016;

            public IWorkbooks Workbooks => this;

            internal IEnumerable<Workbook> OpenWorkbooks => _workbooks.Where(w => !w.IsClosed);

            public IWorkbook Create(int worksheetCount)
            {
                if (worksheetCount < 1)
                    throw new ArgumentOutOfRangeException(nameof(worksheetCount), worksheetCount, "A workbook needs at least one worksheet.");

                var book = new XLWorkbook();
                for (int i = 1; i <= worksheetCount; i++)
                    book.AddWorksheet("Sheet" + i);

                _workbooks.RemoveAll(w => w.IsClosed);
                var workbook = new Workbook(book);
                _workbooks.Add(workbook);
                return workbook;
            }
        }
    }
}
