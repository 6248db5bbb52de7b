/*
 * Highlight-clearing command that holds only the discriminator GridClearHighlight and its message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridClearHighlightCommand : CommandBase
    {
        public GridClearHighlightCommand(string message)
            : base("GridClearHighlight", message)
        {
        }
    }
}
