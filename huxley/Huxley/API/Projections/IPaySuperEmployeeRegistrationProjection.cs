/*
 * Gathers what is needed to register an employee with a super fund. It takes the card id, names,
 * identifier, gender, optional birth date, tax file number and member number. It also takes the
 * fund's product id, name and ABN, the employer member number, the fund type, a fund identifier, a
 * live card registration and an address.
 */
using System;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.ValueObjects;

namespace VALNEVIK.Huxley.API.Projections
{
    public interface IPaySuperEmployeeRegistrationProjection
    {
        int CardId { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string CardIdentifier { get; set; }
        Gender Gender { get; set; }
        /// <summary>
        /// DateOfBirth is nullable, while Gender and FundType are enums with no named members, so
        /// their values arrive as casts.
        /// </summary>
        DateTime? DateOfBirth { get; set; }
        string TaxFileNumber { get; set; }
        string EmployeeMemberNumber { get; set; }
        /// <summary>
        /// These three fields describe the super product itself, apart from the employee and
        /// employer member numbers on either side.
        /// </summary>
        string SuperProductId { get; set; }
        string SuperProductName { get; set; }
        string SuperProductAbn { get; set; }
        string EmployerMemberNumber { get; set; }
        SuperannuationFundType FundType { get; set; }
        string SuperFundIdentifier { get; set; }
        ILiveCardRegistrationProjection LiveCardRegistrationProjection { get; set; }
        IAddress Address { get; set; }
    }
}
