/*
 * Projection holding a record id, a ChangeCtr byte array and an optional BFCreationRuleId.
 */
namespace VALNEVIK.Huxley.API.Settings
{
    public class BFCreationRuleProjection
    {
        public int Id { get; set; }
        public byte[] ChangeCtr { get; set; }
        public int? BFCreationRuleId { get; set; }
    }
}
