// Stand-in for the ORM runtime (SD.LLBLGen.Pro.ORMSupportClasses): relations between entities (start field = end field).
namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    public enum JoinHint
    {
        None,
        Left
    }

    public interface IEntityRelation
    {
        JoinHint HintForJoins { get; set; }
    }

    public class EntityRelation : IEntityRelation
    {
        public EntityRelation(EntityField2 startField, EntityField2 endField)
        {
            StartField = startField;
            EndField = endField;
        }

        public JoinHint HintForJoins { get; set; }

        internal EntityField2 StartField { get; }

        internal EntityField2 EndField { get; }
    }
}
