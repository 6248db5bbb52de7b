/*
 * Column command with the discriminator GridColumnUnlock, carrying only the column id and a
 * message.
 */
namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridColumnUnlockCommand : GridColumnCommandBase
    {
        public GridColumnUnlockCommand(string id, string message)
            : base(id, "GridColumnUnlock", message)
        { }
    }
}
