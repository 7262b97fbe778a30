/*
 * Holds a superannuation fund's description, product id, name and Abn, fund identifier and
 * employer membership number. It also holds an optional fund type and an IsPaySuperFund flag.
 * EmployeePayrollDetailEntity refers to it by SuperannuationFundId.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class SuperannuationFundEntity : CommonEntityBase
    {
        public string Description { get; set; }
        public string SuperProductId { get; set; }
        public string SuperProductName { get; set; }
        public string SuperProductAbn { get; set; }
        public int? FundType { get; set; }
        public bool IsPaySuperFund { get; set; }
        public string EmployerMembershipNumber { get; set; }
        public string SuperFundIdentifier { get; set; }
    }
}
