/*
 * Creates an instance of the class built at run time for interface T, typed as T.
 */
namespace VALNEVIK.ARLive.Dynamic
{
    public static class ARLiveDynamicType<T> where T : class
    {
        public static T NewInstance()
        {
            return (T)DynamicTypeFactory.NewInstance(typeof(T));
        }
    }
}
