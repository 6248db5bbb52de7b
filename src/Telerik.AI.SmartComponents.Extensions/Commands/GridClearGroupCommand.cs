/*
 * Group-clearing command that holds only the discriminator GridClearGroup and its message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridClearGroupCommand : CommandBase
    {
        public GridClearGroupCommand(string message)
            : base("GridClearGroup", message)
        {
        }
    }
}
