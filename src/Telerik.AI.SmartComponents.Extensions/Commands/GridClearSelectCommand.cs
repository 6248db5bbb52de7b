/*
 * Selection-clearing command that holds only the discriminator GridClearSelect and its message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridClearSelectCommand : CommandBase
    {
        public GridClearSelectCommand(string message)
           : base("GridClearSelect", message)
        { }
    }
}
