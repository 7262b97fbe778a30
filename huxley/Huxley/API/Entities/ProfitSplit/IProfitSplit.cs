/*
 * Describes a profit split entity whose allocations form a get-only collection.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Entities.ProfitSplit
{
    public interface IProfitSplit : IEntity
    {
        ICollection<IProfitSplitAllocation> ProfitSplitAllocations { get; }
    }
}
