/*
 * Command with the discriminator GridHighlight that carries a CompositeHighlight descriptor,
 * serialized as highlight. The descriptor is stored as given.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridHighlightCommand : CommandBase
    {
        public GridHighlightCommand(CompositeHighlight highlight, string message)
            : base("GridHighlight", message)
        {
            this.Highlight = highlight;
        }

        [JsonPropertyName("highlight")]
        public CompositeHighlight Highlight { get; set; }
    }
}
