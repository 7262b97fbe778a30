/*
 * Category entity with a number string and a nullable inactive flag.
 */
namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CategoryEntity : CommonEntityBase
    {
        public string CategoryNumber { get; set; }
        public bool? IsInactive { get; set; }
    }
}
