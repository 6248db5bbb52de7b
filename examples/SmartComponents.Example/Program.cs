/*
 * Runs one Grid AI or Smart Paste request from the command line: it reads the request file, sends
 * the chat input built from it to a ReplayChatClient made from the reply file, and prints the
 * extracted result as indented JSON. Grid requests carry grid tools in ChatOptions; paste requests
 * carry none.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.AI;
using Telerik.AI.SmartComponents.Extensions;
using Telerik.AI.SmartComponents.Example;

// What a Grid AI or Smart Paste backend does with a request, asking the stand-in chat model for the reply.
if (args.Length != 3 || args[0] is not ("grid" or "paste"))
{
    Console.Error.WriteLine("usage: grid <request.json> <reply.json> | paste <request.json> <reply.txt>");
    return 1;
}

try
{
    var web = new JsonSerializerOptions(JsonSerializerDefaults.Web) { WriteIndented = true };
    using IChatClient chatClient = new ReplayChatClient(File.ReadAllText(args[2]));

    if (args[0] == "grid")
    {
        var request = JsonSerializer.Deserialize<GridAIRequest>(File.ReadAllText(args[1]), web)!;
        var options = new ChatOptions();
        // The tools must be in the options before the call, since the replay client reads its
        // reply as tool calls only when tools are offered.
        options.AddGridChatTools(request.Columns);

        Console.WriteLine("Tools offered: " + string.Join(", ", options.Tools!.Select(tool => tool.Name)));
        var response = await chatClient.GetResponseAsync(request.ToChatMessage(), options);
        Console.WriteLine(JsonSerializer.Serialize(response.ExtractGridResponse(), web));
    }
    else
    {
        var request = JsonSerializer.Deserialize<SmartPasteRequest>(File.ReadAllText(args[1]), web)!;
        var messages = request.GetChatMessages();

        Console.WriteLine(messages[0].Text);
        var response = await chatClient.GetResponseAsync(messages);
        Console.WriteLine(JsonSerializer.Serialize(response.ExtractSmartPasteResponse().FieldValues, web));
    }

    return 0;
}
catch (Exception exception)
{
    // Any failure, including a call to a tool that was not offered, ends with its message and exit
    // code 1.
    Console.Error.WriteLine(exception.Message);
    return 1;
}
