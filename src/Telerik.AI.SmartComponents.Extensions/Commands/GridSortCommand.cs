/*
 * Command with the discriminator GridSort that carries a single Sort descriptor, serialized as
 * sort.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridSortCommand : CommandBase
    {
        public GridSortCommand(Sort sort, string message)
            : base("GridSort", message)
        {
            this.Sort = sort;
        }

        [JsonPropertyName("sort")]
        public Sort Sort { get; set; }
    }
}
