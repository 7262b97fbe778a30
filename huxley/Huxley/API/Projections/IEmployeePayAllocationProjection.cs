/*
 * Gives a pay allocation one settable banking details object.
 */
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeePayAllocationProjection
    {
        IBankingDetails BankingDetails { get; set; }
    }
}
