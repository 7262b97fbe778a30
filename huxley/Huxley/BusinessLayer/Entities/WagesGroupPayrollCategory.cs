/*
 * Holds the gross wages calculator key as a const, so assemblies that use it embed its value when
 * built.
 */
namespace VALNEVIK.Huxley.BusinessLayer.Entities
{
    public static class WagesGroupPayrollCategory
    {
        public const string GrossWagesCalcKey = "GrossWages";
    }
}
