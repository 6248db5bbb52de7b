namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Represents the response from AI for grid operations.
    /// </summary>
    public class GridAIResponse : CommandResponseBase { }
}
