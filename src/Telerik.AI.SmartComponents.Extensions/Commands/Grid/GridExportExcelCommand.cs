/*
 * Export command with the type discriminator GridExportExcel, carrying a file name and a message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    public class GridExportExcelCommand : GridExportCommandBase
    {
        public GridExportExcelCommand(string fileName, string message)
            : base(fileName, "GridExportExcel", message)
        {
        }
    }
}
