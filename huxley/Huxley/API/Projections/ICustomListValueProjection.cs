/*
 * Holds a custom list entry's index and the array of card record ids it applies to.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ICustomListValueProjection : IProjection
    {
        int ListIndex { get; set; }
        int[] CardRecordIds { get; set; }
    }
}
