/*
 * Base for responses that carry a message text and an ordered list of commands, with the list
 * serialized under "commands" through CommandListConverter.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Telerik.AI.SmartComponents.Extensions.Commands;
using Telerik.AI.SmartComponents.Extensions.Converters;

namespace Telerik.AI.SmartComponents.Extensions;

public abstract class CommandResponseBase
{
    public CommandResponseBase()
    {
        // The list is created here, so AddCommand works on a new instance without further setup.
        Commands = new List<ICommand>();
    }

    [JsonPropertyName("commands")]
    [JsonConverter(typeof(CommandListConverter))]
    public List<ICommand> Commands { get; set; }

    [JsonPropertyName("message")]
    public string Message { get; set; }

    public void AddCommand(ICommand command)
    {
        Commands.Add(command);
    }
}
