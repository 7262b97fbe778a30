/*
 * Pairs a read-only property name with an untyped, settable object value.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICompanyPropertyProjection : IProjection
    {
        string Name { get; }
        object Value { get; set; }
    }
}
