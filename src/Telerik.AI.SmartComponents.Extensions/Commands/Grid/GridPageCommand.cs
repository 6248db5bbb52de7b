/*
 * Command with the discriminator GridPage that carries a page number, serialized as page.
 * CommandListConverter maps that discriminator back to this class.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    public class GridPageCommand : CommandBase
    {
        public GridPageCommand(int page, string message)
            : base("GridPage", message)
        {
            this.Page = page;
        }

        [JsonPropertyName("page")]
        public int Page { get; set; }
    }
}
