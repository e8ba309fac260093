/*
 * A DataGrid template column that gives each generated cell one entry of a student row's Cells,
 * picked by CellIndex.
 */
using Avalonia.Controls;
using DrateTo.TeacherStudio.ViewModels;


namespace TeacherStudio.Views;



public class DataGridCellTemplateColumn :
DataGridTemplateColumn
{
  public int CellIndex { get; init; }

  protected override Control GenerateElement(DataGridCell cell, object dataItem)
  {
    var control = base.GenerateElement(cell, dataItem);
    // Other row types keep the row itself as the DataContext.
    if (dataItem is StudentPerformanceViewModel vm)
    {
      control.DataContext = vm.Cells[CellIndex];
    }
    return control;
  }
}
