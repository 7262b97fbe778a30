/*
 * Holds a tax transaction's date, tax code id, collected flag and ChangeCtr bytes, together with
 * its components. The prefetch path joins this RecordId to each component's TaxTransactionId. It
 * fills TaxTransactionComponents, a get-only collection that exists from construction.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TaxTransactionEntity : CommonEntityBase
    {
        public DateTime Date { get; set; }
        public byte[] ChangeCtr { get; set; }
        public bool IsCollected { get; set; }
        public int TaxCodeId { get; set; }

        public EntityCollection<TaxTransactionComponentEntity> TaxTransactionComponents { get; } = new EntityCollection<TaxTransactionComponentEntity>();

        public static IPrefetchPathElement2 PrefetchPathTaxTransactionComponents => new PrefetchPathElement2(new EntityRelation(TaxTransactionFields.RecordId, TaxTransactionComponentFields.TaxTransactionId), "TaxTransactionComponents");
    }
}
