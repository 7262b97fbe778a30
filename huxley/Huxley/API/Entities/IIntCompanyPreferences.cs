/*
 * Describes company preferences as an entity with a ChangeCtr byte array. It holds separate
 * customer and supplier credit terms and a default email sending profile.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Entities
{
    public interface IIntCompanyPreferences : IEntity
    {
        byte[] ChangeCtr { get; set; }
        ITerm CustomerCreditTerms { get; set; }
        ITerm SupplierCreditTerms { get; set; }
        ICompanySendEmailProfile DefaultSendEmailProfile { get; set; }
    }
}
