/*
 * Tax table projection with two settable flags and a getter-only Lines collection, which callers
 * add to rather than replace.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ITaxTableProjection : IProjection
    {
        bool FlatTaxTreatment { get; set; }
        bool AlwaysRoundDown { get; set; }
        ICollection<ITaxTableLine> Lines { get; }
    }
}
