using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    /// <summary>
    /// Base command for grid export operations.
    /// </summary>
    public abstract class GridExportCommandBase : CommandBase
    {
        /// <summary>
        /// Shared by the Excel, PDF and CSV exports. FileName is written as "fileName" next to
        /// "type" and "message".
        /// </summary>
        protected GridExportCommandBase(string fileName, string commandType, string message)
             : base(commandType, message)
        {
            this.FileName = fileName;
        }

        /// <summary>
        /// Gets the file name for the export operation.
        /// </summary>
        [JsonPropertyName("fileName")]
        public string FileName { get; }
    }
}
