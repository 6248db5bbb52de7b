/*
 * Names the highlight variant of the shared composite condition group; every constructor only
 * forwards to CompositeSelectBase, which holds all state and behavior.
 */
using System.Collections.Generic;

namespace Telerik.AI.SmartComponents.Extensions;

public class CompositeHighlight : CompositeSelectBase
{
    public CompositeHighlight()
    {
    }

    public CompositeHighlight(FilterCompositionLogicalOperator logicalOperator) : base(logicalOperator)
    {
    }

    public CompositeHighlight(FilterCompositionLogicalOperator logicalOperator, IEnumerable<object>? filters) : base(logicalOperator, filters)
    {
    }
}
