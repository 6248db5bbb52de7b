/*
 * Column command with the discriminator GridColumnReorder. It carries the column id and the target
 * position index, serialized as position.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridColumnReorderCommand : GridColumnCommandBase
    {
        public GridColumnReorderCommand(string id, int position, string message)
            : base(id, "GridColumnReorder", message)
        {
            this.Position = position;
        }

        [JsonPropertyName("position")]
        public int Position { get; set; }
    }
}
