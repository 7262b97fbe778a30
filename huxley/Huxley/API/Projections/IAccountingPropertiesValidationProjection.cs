/*
 * Holds a settable start date for the financial year.
 */
using System;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IAccountingPropertiesValidationProjection
    {
        DateTime StartOfFinancialYear { get; set; }
    }
}
