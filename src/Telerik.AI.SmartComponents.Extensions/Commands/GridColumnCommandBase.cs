/*
 * Shared base for column commands. It stores the column id, serialized as id, alongside the type
 * discriminator and message that CommandBase sets. Derived classes supply the discriminator
 * string.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    /// <summary>
    /// Base command for column-specific grid operations.
    /// </summary>
    public abstract class GridColumnCommandBase : CommandBase
    {
        protected GridColumnCommandBase(string id, string commandType, string message)
            : base(commandType, message)
        {
            this.Id = id;
        }

        [JsonPropertyName("id")]
        public string Id { get; }
    }
}
