using Telerik.AI.SmartComponents.Extensions.Converters;
using System.Text.Json.Serialization;

namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Represents the logical operators for filter composition.
    /// </summary>
    [JsonConverter(typeof(LowercaseEnumConverter<FilterCompositionLogicalOperator>))]
    public enum FilterCompositionLogicalOperator
    {
        /// <summary>
        /// Represents the 'and' logical operator.
        /// </summary>
        And,
        /// <summary>
        /// Represents the 'or' logical operator.
        /// </summary>
        Or
    }
}
