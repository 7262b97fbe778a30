/*
 * Adds a settable tag value string to an employee tag mapping projection.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IEmployeeTagMappingProjection : IProjection
    {
        string TagValue { get; set; }
    }
}
