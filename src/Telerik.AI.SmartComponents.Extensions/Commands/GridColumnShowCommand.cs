/*
 * Column command with the discriminator GridColumnShow, carrying only the column id and a message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridColumnShowCommand : GridColumnCommandBase
    {
        public GridColumnShowCommand(string id, string message)
            : base(id, "GridColumnShow", message)
        { }
    }
}
