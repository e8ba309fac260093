using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IExcelWorkbook
    {
        IExcelWorksheet GetOrCreateWorksheet(string name);
        /// <summary>
        /// Gives the colour in the palette slot in the spreadsheet library's own colour type.
        /// </summary>
        object GetPaletteColor(int index);
        void SetPaletteColor(int index, byte alpha, byte red, byte green, byte blue);
        Task Save(IStorageFileWrapper storageFile);
        /// <summary>
        /// Writes the first sheet as comma-separated text.
        /// </summary>
        Task SaveAsCsv(IStorageFileWrapper storageFile);
        void Close();
    }
}
