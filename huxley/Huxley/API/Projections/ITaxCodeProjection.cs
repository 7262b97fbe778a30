/*
 * Tax code projection with collected and paid account ids and a list of child ids.
 */
using System.Collections.Generic;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ITaxCodeProjection : ITaxCodeValidationProjection
    {
        int CollectedAccountId { get; set; }
        int PaidAccountId { get; set; }
        IList<int> Children { get; set; }
    }
}
