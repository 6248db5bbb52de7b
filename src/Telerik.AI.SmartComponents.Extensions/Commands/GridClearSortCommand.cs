/*
 * Sort-clearing command that holds only the discriminator GridClearSort and its message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridClearSortCommand : CommandBase
    {
        public GridClearSortCommand(string message)
            : base("GridClearSort", message)
        {
        }
    }
}
