/*
 * Command with the discriminator GridPageSize that carries the items-per-page count. Unlike the
 * inherited type and message, PageSize has a public setter.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands.Grid
{
    public class GridPageSizeCommand : CommandBase
    {
        public GridPageSizeCommand(int pageSize, string message)
            : base("GridPageSize", message)
        {
            this.PageSize = pageSize;
        }

        [JsonPropertyName("pageSize")]
        public int PageSize { get; set; }
    }
}
