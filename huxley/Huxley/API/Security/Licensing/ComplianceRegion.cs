/*
 * Enum that declares no named members.
 */
namespace VALNEVIK.Huxley.API.Security.Licensing
{
    public enum ComplianceRegion
    {
    }
}
