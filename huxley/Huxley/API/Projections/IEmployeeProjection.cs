/*
 * Holds an employee's address and a get-only dictionary of pay allocations keyed by integer.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeeProjection
    {
        IAddress Address { get; set; }
        IDictionary<int, IEmployeePayAllocationProjection> PayAllocations { get; }
    }
}
