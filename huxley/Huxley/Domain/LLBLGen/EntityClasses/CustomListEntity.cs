/*
 * Custom list entity identified by a list index number.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CustomListEntity : CommonEntityBase
    {
        public int ListIndex { get; set; }
    }
}
