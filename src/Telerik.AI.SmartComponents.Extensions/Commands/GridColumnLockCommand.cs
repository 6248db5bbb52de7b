/*
 * Column command with the discriminator GridColumnLock that also carries a lockPosition string.
 * The constructor takes message before lockPosition, which differs from the order in sibling
 * commands.
 */
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions.Commands
{
    public class GridColumnLockCommand : GridColumnCommandBase
    {
        public GridColumnLockCommand(string id, string message, string lockPosition)
            : base(id, "GridColumnLock", message)
        {
            this.LockPosition = lockPosition;
        }

        [JsonPropertyName("lockPosition")]
        public string LockPosition { get; set; }
    }
}
