/*
 * Export command with the type discriminator GridExportCSV, carrying a file name and a message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    public class GridExportCSVCommand : GridExportCommandBase
    {
        public GridExportCSVCommand(string fileName, string message)
            : base(fileName, "GridExportCSV", message)
        {
        }
    }
}
