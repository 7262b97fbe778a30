/*
 * Target of EmployeePayrollDetailEntity's termination prefetch path; adds no members to
 * CommonEntityBase.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class EmployeeTerminationDetailEntity : CommonEntityBase
    {
    }
}
