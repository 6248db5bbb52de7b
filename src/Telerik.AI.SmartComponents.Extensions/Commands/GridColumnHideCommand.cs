/*
 * Column command with the discriminator GridColumnHide, carrying only the column id and a message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridColumnHideCommand : GridColumnCommandBase
    {
        public GridColumnHideCommand(string id, string message)
            : base(id, "GridColumnHide", message)
        { }
    }
}
