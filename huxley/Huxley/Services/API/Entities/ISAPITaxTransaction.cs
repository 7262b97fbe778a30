/*
 * Entity contract for a tax transaction holding its date, ChangeCtr bytes and tax code, plus a
 * get-only collection of components. Settable TaxCodeID and read-only TaxCodeId are separate
 * members.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.Services.API.Entities
{
    public interface ISAPITaxTransaction : IEntity
    {
        DateTime Date { get; set; }
        byte[] ChangeCtr { get; set; }
        bool IsCollected { get; }
        int TaxCodeID { get; set; }
        int TaxCodeId { get; }
        ICollection<ISAPITaxTransactionComponent> Component { get; }
    }
}
