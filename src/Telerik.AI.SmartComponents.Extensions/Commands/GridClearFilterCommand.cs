/*
 * Filter-clearing command that holds only the discriminator GridClearFilter and its message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridClearFilterCommand : CommandBase
    {
        public GridClearFilterCommand(string message)
            : base("GridClearFilter", message)
        {
        }
    }
}
