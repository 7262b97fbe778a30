/*
 * Exposes the account type, number and name that the AccountProjectionExtensions classifiers read.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IAccountValidationProjection : IProjection
    {
        AccountType AccountType { get; set; }
        int AccountNumber { get; set; }
        string AccountName { get; set; }
    }
}
