/*
 * Entity for one numbered pay allocation of a card, which refers to banking details by
 * BankingDetailsId. Its prefetch path loads that BankingDetailEntity by RecordId, and CardEntity
 * reaches these rows through CardId.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayAllocationEntity : CommonEntityBase
    {
        public int CardId { get; set; }
        public int AllocationIndex { get; set; }
        public int BankingDetailsId { get; set; }

        public BankingDetailEntity BankingDetail { get; set; }

        public static IPrefetchPathElement2 PrefetchPathBankingDetail => new PrefetchPathElement2(new EntityRelation(EmployeePayAllocationFields.BankingDetailsId, BankingDetailFields.RecordId), "BankingDetail");
    }
}
