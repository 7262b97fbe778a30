/*
 * Extension methods that turn a boolean entity field into an LLBLGen predicate.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.Huxley.DataAccessLayer.LLBLGen.Repositories.Utilities
{
    public static class EntityFieldPredicateExtensions
    {
        public static IPredicate IsTrue(this EntityField2 field)
        {
            return field == true;
        }

        /// <summary>
        /// IsFalse ORs in an IS NULL test, so null rows count as false, while IsTrue matches only
        /// rows that are true.
        /// </summary>
        public static IPredicate IsFalse(this EntityField2 field)
        {
            return field == false | field.IsNull();
        }
    }
}
