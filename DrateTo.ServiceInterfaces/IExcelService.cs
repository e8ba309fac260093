/*
 * Starts a new spreadsheet workbook whose first sheet gets the given name.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IExcelService
    {
        IExcelWorkbook CreateWorkbook(string firstSheetName);
    }
}
