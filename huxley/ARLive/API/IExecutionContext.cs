/*
 * Bundles what a call runs with: a connection, the current user, an optional client time and a
 * licence.
 */
using System;

namespace VALNEVIK.ARLive.API
{
    public interface IExecutionContext
    {
        IConnection Connection { get; }
        int CurrentUserId { get; }
        DateTime? ClientTime { get; }
        ILicence Licence { get; }
    }
}
