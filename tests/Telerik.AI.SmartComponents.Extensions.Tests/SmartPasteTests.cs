/*
 * Covers smart paste in both directions. A request becomes a system message that describes each
 * form field as a JSON template, followed by a user message that carries the pasted text, and the
 * model's JSON reply is read back into field values.
 */
using System;
using System.Text.Json;
using Microsoft.Extensions.AI;
using Xunit;

namespace Telerik.AI.SmartComponents.Extensions.Tests;

public class SmartPasteTests
{
    [Fact]
    public void GetChatMessages_DescribesEveryFieldAndHoldsThePastedContent()
    {
        var request = new SmartPasteRequest
        {
            Content = "John Smith, size M",
            FormFields =
            [
                new() { Field = "name", Description = "Full name", Type = "string" },
                new() { Field = "size", Description = "T-shirt size", AllowedValues = ["S", "M"], Type = "string" },
            ],
        };

        var messages = request.GetChatMessages();

        Assert.Equal([ChatRole.System, ChatRole.User], [messages[0].Role, messages[1].Role]);
        // Each field line pairs its key with a comment giving the description and type. Allowed
        // values replace the type with a multiple-choice note listing the values quoted and
        // comma-joined. Line endings are normalized so the check passes on any platform.
        Assert.Contains("""
              "name": /* Full name of type string */,
              "size": /* T-shirt size (multiple choice, with allowed values: "S","M") */
            }
            """.ReplaceLineEndings(), messages[0].Text);
        // The pasted text follows the "USER_DATA: " prefix in the user message.
        Assert.Contains("USER_DATA: John Smith, size M", messages[1].Text);
    }

    [Fact]
    public void ExtractSmartPasteResponse_ReadsTheModelsJsonIntoFieldValues()
    {
        var response = new ChatResponse(new ChatMessage(ChatRole.Assistant, """{"name": "John Smith", "size": null}"""));

        var fieldValues = response.ExtractSmartPasteResponse().FieldValues;

        Assert.Equal("John Smith", fieldValues["name"].ToString());
        // A JSON null stays null in the field values.
        Assert.Null(fieldValues["size"]);
    }

    [Fact]
    public void ExtractSmartPasteResponse_OnTextThatIsNotJson_Throws()
    {
        var response = new ChatResponse(new ChatMessage(ChatRole.Assistant, "Sorry, I can't help with that."));

        // Throws<Exception> demands that exact type, so the non-JSON reply must surface as a plain
        // Exception that wraps the JsonException.
        var exception = Assert.Throws<Exception>(() => response.ExtractSmartPasteResponse());

        Assert.IsType<JsonException>(exception.InnerException);
    }
}
