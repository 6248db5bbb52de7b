/*
 * Export command with the type discriminator GridExportPDF, carrying a file name and a message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    public class GridExportPDFCommand : GridExportCommandBase
    {
        public GridExportPDFCommand(string fileName, string message)
            : base(fileName, "GridExportPDF", message)
        {
        }
    }
}
