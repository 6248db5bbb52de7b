namespace Telerik.AI.SmartComponents.Extensions
{
    /// <summary>
    /// Represents the available filter operators.
    /// </summary>
    public enum FilterOperator
    {
        /// <summary>
        /// Represents the 'contains' filter operator.
        /// </summary>
        Contains,
        /// <summary>
        /// Represents the 'doesnotcontain' filter operator.
        /// </summary>
        DoesNotContain,
        /// <summary>
        /// Represents the 'doesnotendwith' filter operator.
        /// </summary>
        DoesNotEndWith,
        /// <summary>
        /// Represents the 'doesnotstartwith' filter operator.
        /// </summary>
        DoesNotStartWith,
        /// <summary>
        /// Represents the 'endswith' filter operator.
        /// </summary>
        EndsWith,
        /// <summary>
        /// Represents the 'equalto' filter operator.
        /// </summary>
        EqualTo,
        /// <summary>
        /// Represents the 'greaterthan' filter operator.
        /// </summary>
        GreaterThan,
        /// <summary>
        /// Represents the 'greaterthanorequal' filter operator.
        /// </summary>
        GreaterThanOrEqual,
        /// <summary>
        /// Represents the 'isempty' filter operator.
        /// </summary>
        IsEmpty,
        /// <summary>
        /// Represents the 'isnotempty' filter operator.
        /// </summary>
        IsNotEmpty,
        /// <summary>
        /// Represents the 'isnotnull' filter operator.
        /// </summary>
        IsNotNull,
        /// <summary>
        /// Represents the 'isnull' filter operator.
        /// </summary>
        IsNull,
        /// <summary>
        /// Represents the 'lessthan' filter operator.
        /// </summary>
        LessThan,
        /// <summary>
        /// Represents the 'lessthanorequal' filter operator.
        /// </summary>
        LessThanOrEqual,
        /// <summary>
        /// Represents the 'notequalto' filter operator.
        /// </summary>
        NotEqualTo,
        /// <summary>
        /// Represents the 'startswith' filter operator.
        /// </summary>
        StartsWith
    }
}
