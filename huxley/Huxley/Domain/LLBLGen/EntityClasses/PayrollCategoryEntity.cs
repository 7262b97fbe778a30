/*
 * Holds a payroll category's type, accounts and calculation settings. These include optional ids
 * for a calculation basis category and a limit category, and the map rows that name this category
 * as parent. The prefetch path fills LinkedPayrollCategoryMapsUsingParent by joining this RecordId
 * to each map's ParentPayrollCategoryId. Each read of the path builds a new element.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class PayrollCategoryEntity : CommonEntityBase
    {
        public int Type { get; set; }
        public int AccountId { get; set; }
        public int ExpenseAccountId { get; set; }
        public int? ContributionBasis { get; set; }
        public int? WageType { get; set; }
        public bool IsSystem { get; set; }
        public string GroupCalculatorKey { get; set; }
        public int? CalculationBasis { get; set; }
        public int? CalculationBasisPayrollCategoryId { get; set; }
        public int? LimitPayrollCategoryId { get; set; }

        public EntityCollection<LinkedPayrollCategoryMapEntity> LinkedPayrollCategoryMapsUsingParent { get; } = new EntityCollection<LinkedPayrollCategoryMapEntity>();

        public static IPrefetchPathElement2 PrefetchPathLinkedPayrollCategoryMapsUsingParent => new PrefetchPathElement2(new EntityRelation(PayrollCategoryFields.RecordId, LinkedPayrollCategoryMapFields.ParentPayrollCategoryId), "LinkedPayrollCategoryMapsUsingParent");
    }
}
