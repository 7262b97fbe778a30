/*
 * Lists company property keys with explicit values 1 and 2. Each key has a Description equal to
 * its own name, and that text is what GetEnumDescription returns for it.
 */
using System.ComponentModel;

namespace VALNEVIK.Huxley.API.Configuration
{
    public enum KnownCompanyProperty
    {
        [Description("ARLiveSTPPhase2RequestToReport")]
        ARLiveSTPPhase2RequestToReport = 1,
        [Description("MigrateSuperannuationGuarantee")]
        MigrateSuperannuationGuarantee = 2
    }
}
