using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IBusinessEventProjection : IProjection
    {
        ICollection<IBusinessEventLineProjection> EventLines { get; }
        string EventId { get; set; }
    }
}
