/*
 * Exposes a licence's read-only data file id and an optional data file Guid.
 */
using System;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface ILicenceProjection
    {
        int DataFileId { get; }
        Guid? DataFileGuid { get; }
    }
}
