/*
 * Command with the discriminator GridFilter that carries a CompositeFilter, serialized as filter.
 * The filter is stored without checks.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridFilterCommand : CommandBase
    {
        public GridFilterCommand(CompositeFilter filter, string message)
            : base("GridFilter", message)
        {
            this.Filter = filter;
        }

        [JsonPropertyName("filter")]
        public CompositeFilter Filter { get; set; }
    }
}
