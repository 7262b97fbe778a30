/*
 * Banking detail entity with only the inherited key; EmployeePayAllocationEntity's prefetch path
 * targets it.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BankingDetailEntity : CommonEntityBase
    {
    }
}
