/*
 * Query-building handles for SuperannuationFundEntity: its record id and description, the super
 * product's id, name and ABN, the fund type and IsPaySuperFund flag, and the employer membership
 * number and fund identifier. Every getter builds its EntityField2 from a name string plus the
 * entity type.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses
{
    public static class SuperannuationFundFields
    {
        /// <summary>
        /// Every read creates a new EntityField2, so two reads of one property give distinct
        /// objects that name the same field and entity type.
        /// </summary>
        public static EntityField2 RecordId => new EntityField2("RecordId", typeof(SuperannuationFundEntity));
        public static EntityField2 Description => new EntityField2("Description", typeof(SuperannuationFundEntity));
        public static EntityField2 SuperProductId => new EntityField2("SuperProductId", typeof(SuperannuationFundEntity));
        public static EntityField2 SuperProductName => new EntityField2("SuperProductName", typeof(SuperannuationFundEntity));
        public static EntityField2 SuperProductAbn => new EntityField2("SuperProductAbn", typeof(SuperannuationFundEntity));
        public static EntityField2 FundType => new EntityField2("FundType", typeof(SuperannuationFundEntity));
        public static EntityField2 IsPaySuperFund => new EntityField2("IsPaySuperFund", typeof(SuperannuationFundEntity));
        public static EntityField2 EmployerMembershipNumber => new EntityField2("EmployerMembershipNumber", typeof(SuperannuationFundEntity));
        public static EntityField2 SuperFundIdentifier => new EntityField2("SuperFundIdentifier", typeof(SuperannuationFundEntity));
    }
}
