using System;

namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Provides extension methods for the <see cref="FilterOperator"/> enum.
    /// </summary>
    public static class FilterOperatorExtension
    {
        /// <summary>
        /// Converts the <see cref="FilterOperator"/> enum value to a string representation.
        /// </summary>
        /// <param name="filterOperator">The filter operator value to convert.</param>
        /// <returns>The string representation of the filter operator.</returns>
        public static string ToExpectedString(this FilterOperator filterOperator)
        {
            // Only the six comparison operators get short codes. Every other value falls through
            // to its lowercase name, for example StartsWith gives "startswith" and IsNotEmpty
            // gives "isnotempty".
            return filterOperator switch
            {
                FilterOperator.EqualTo => "eq",
                FilterOperator.NotEqualTo => "neq",
                FilterOperator.GreaterThan => "gt",
                FilterOperator.GreaterThanOrEqual => "gte",
                FilterOperator.LessThan => "lt",
                FilterOperator.LessThanOrEqual => "lte",
                _ => filterOperator.ToString().ToLowerInvariant()
            };
        }

        /// <summary>
        /// Converts the <see cref="FilterOperator"/> enum value to a human-readable string format.
        /// </summary>
        /// <param name="filterOperator">The filter operator value to convert.</param>
        /// <returns>The human-readable string representation of the filter operator.</returns>
        public static string ToReadableString(this FilterOperator filterOperator)
        {
            // Operators without a phrase fall back to the lowercase name with no spaces, for
            // example DoesNotContain gives "doesnotcontain". ToLowerInvariant avoids culture
            // effects such as a Turkish dotless i in "isnull".
            return filterOperator switch
            {
                FilterOperator.EqualTo => "equal to",
                FilterOperator.NotEqualTo => "not equal to",
                FilterOperator.GreaterThan => "greater than",
                FilterOperator.GreaterThanOrEqual => "greater than or equal to",
                FilterOperator.LessThan => "less than",
                FilterOperator.LessThanOrEqual => "less than or equal to",
                FilterOperator.Contains => "that contains",
                FilterOperator.StartsWith => "that starts with",
                FilterOperator.EndsWith => "that ends with",
                FilterOperator.IsNull => "that is null",
                FilterOperator.IsNotNull => "that is not null",
                _ => filterOperator.ToString().ToLowerInvariant()
            };
        }
    }
}
