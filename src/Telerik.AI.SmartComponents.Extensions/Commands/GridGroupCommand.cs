/*
 * Command with the discriminator GridGroup that carries a single Group descriptor, serialized as
 * group.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridGroupCommand : CommandBase
    {
        public GridGroupCommand(Group group, string message)
            : base("GridGroup", message)
        {
            this.Group = group;
        }

        [JsonPropertyName("group")]
        public Group Group { get; set; }
    }
}
