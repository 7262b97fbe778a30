/*
 * Entity contract for one accounting event line, carrying a settable ISAPITaxTransaction.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.Services.API.Events
{
    public interface ISAPIGeneralAccountingEventLine : IEntity
    {
        ISAPITaxTransaction TaxTransaction { get; set; }
    }
}
