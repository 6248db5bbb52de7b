using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    /// <summary>
    /// Base class for command implementations that provides common functionality.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Subclasses pass a fixed type string here. It is written as "type" and must equal the
        /// case CommandListConverter matches to read the command back.
        /// </summary>
        protected CommandBase(string commandType, string message)
        {
            this.CommandType = commandType;
            this.Message = message;
        }

        /// <summary>
        /// Gets the command type identifier.
        /// </summary>
        [JsonPropertyName("type")]
        public string CommandType { get; }

        /// <summary>
        /// Gets the message associated with the command.
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get; }
    }
}
