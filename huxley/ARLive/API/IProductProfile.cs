/*
 * Names the compliance region and the product code that a product profile covers.
 */
using VALNEVIK.Huxley.API.Security.Licensing;

namespace VALNEVIK.ARLive.API
{
    public interface IProductProfile
    {
        ComplianceRegion ComplianceRegion { get; }
        ProductCode ProductCode { get; }
    }
}
