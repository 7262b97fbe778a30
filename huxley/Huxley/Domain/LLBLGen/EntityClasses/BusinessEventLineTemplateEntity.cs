/*
 * Template line entity tying an account to a business event template id.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BusinessEventLineTemplateEntity : CommonEntityBase
    {
        public int BusinessEventTemplateId { get; set; }
        public int AccountId { get; set; }
    }
}
