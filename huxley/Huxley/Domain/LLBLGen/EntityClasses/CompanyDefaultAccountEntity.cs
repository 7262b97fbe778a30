/*
 * Entity mapping a setting type number to an optional account id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CompanyDefaultAccountEntity : CommonEntityBase
    {
        public int SettingType { get; set; }
        public int? AccountId { get; set; }
    }
}
