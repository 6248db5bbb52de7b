/*
 * Names the selection variant of the shared composite condition group; every constructor only
 * forwards to CompositeSelectBase, which holds all behavior.
 */
using System.Collections.Generic;

namespace Telerik.AI.SmartComponents.Extensions;

public class CompositeSelect : CompositeSelectBase
{
    public CompositeSelect()
    {
    }

    public CompositeSelect(FilterCompositionLogicalOperator logicalOperator) : base(logicalOperator)
    {
    }
    
    public CompositeSelect(FilterCompositionLogicalOperator logicalOperator, IEnumerable<object>? filters) : base(logicalOperator, filters)
    {
    }
}
