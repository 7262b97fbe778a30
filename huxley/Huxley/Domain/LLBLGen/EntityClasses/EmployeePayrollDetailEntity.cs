/*
 * Holds an employee's payroll settings, with relations for loading the employee card,
 * superannuation fund, termination details and detail lines. The three single-object paths go from
 * a key on this entity to the target's RecordId. The lines path goes the other way, from this
 * RecordId to each line's EmployeePayrollDetailsId. Every path property is expression-bodied, so
 * each read returns a new element and callers never get one another's instance.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeePayrollDetailEntity : CommonEntityBase
    {
        /// <summary>
        /// PrefetchPathCard joins this value to CardFields.RecordId, so the employee is loaded as a
        /// CardEntity.
        /// </summary>
        public int EmployeeId { get; set; }
        public int WagesExpenseAccountId { get; set; }
        public int EmploymentBasis { get; set; }
        public int? TerminationDetailsId { get; set; }
        public int? SuperannuationFundId { get; set; }
        public int Gender { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string TaxFileNumber { get; set; }
        public string SuperannuationFundMembershipNumber { get; set; }
        public int? IncomeStream { get; set; }
        public string OriginCountry { get; set; }
        public int PayFrequency { get; set; }

        public CardEntity Card { get; set; }
        public SuperannuationFundEntity SuperannuationFund { get; set; }
        public EmployeeTerminationDetailEntity EmployeeTerminationDetail { get; set; }
        /// <summary>
        /// The collection is get-only and created with the entity, so it is never null. Its
        /// contents can change, but the collection itself cannot be replaced.
        /// </summary>
        public EntityCollection<EmployeePayrollDetailsLineEntity> EmployeePayrollDetailsLines { get; } = new EntityCollection<EmployeePayrollDetailsLineEntity>();

        public static IPrefetchPathElement2 PrefetchPathCard => new PrefetchPathElement2(new EntityRelation(EmployeePayrollDetailFields.EmployeeId, CardFields.RecordId), "Card");
        public static IPrefetchPathElement2 PrefetchPathSuperannuationFund => new PrefetchPathElement2(new EntityRelation(EmployeePayrollDetailFields.SuperannuationFundId, SuperannuationFundFields.RecordId), "SuperannuationFund");
        public static IPrefetchPathElement2 PrefetchPathEmployeeTerminationDetail => new PrefetchPathElement2(new EntityRelation(EmployeePayrollDetailFields.TerminationDetailsId, EmployeeTerminationDetailFields.RecordId), "EmployeeTerminationDetail");
        public static IPrefetchPathElement2 PrefetchPathEmployeePayrollDetailsLines => new PrefetchPathElement2(new EntityRelation(EmployeePayrollDetailFields.RecordId, EmployeePayrollDetailsLineFields.EmployeePayrollDetailsId), "EmployeePayrollDetailsLines");
    }
}
