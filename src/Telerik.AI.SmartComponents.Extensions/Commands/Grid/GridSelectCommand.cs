/*
 * Command with the discriminator GridSelect that carries a CompositeSelect descriptor. The
 * constructor stores the descriptor as given, without checking it.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    public class GridSelectCommand : CommandBase
    {
        public GridSelectCommand(CompositeSelect select, string message)
            : base("GridSelect", message)
        {
            Select = select;
        }

        [JsonPropertyName("select")]
        public CompositeSelect Select { get; set; }
    }
}
