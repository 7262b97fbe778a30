/*
 * Joins the projection Id with the business event base. It adds a get-only collection of line
 * projections and a settable string event id.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IBusinessEventProjection : IProjection, IBusinessEventBase
    {
        ICollection<IBusinessEventLineProjection> EventLines { get; }
        string EventId { get; set; }
    }
}
