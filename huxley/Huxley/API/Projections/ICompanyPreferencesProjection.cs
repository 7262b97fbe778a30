/*
 * Holds customer and supplier credit terms and a default email sending profile. It adds a
 * read-only STP registration flag that cannot be set through this interface.
 */
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICompanyPreferencesProjection : ICompanyPreferencesValidationProjection
    {
        ITerm CustomerCreditTerms { get; set; }
        ITerm SupplierCreditTerms { get; set; }
        ICompanySendEmailProfile DefaultSendEmailProfile { get; set; }
        bool IsStpRegistered { get; }
    }
}
