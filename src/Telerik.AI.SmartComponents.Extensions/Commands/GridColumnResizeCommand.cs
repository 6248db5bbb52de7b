/*
 * Column command with the discriminator GridColumnResize. Size is a string, so the width text
 * passes through exactly as it was given.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridColumnResizeCommand : GridColumnCommandBase
    {
        public GridColumnResizeCommand(string id, string size, string message)
            : base(id, "GridColumnResize", message)
        {
            this.Size = size;
        }

        [JsonPropertyName("size")]
        public string Size { get; set; }
    }
}
