/*
 * Keeps a contribution basis only for superannuation payroll categories; any other category type
 * yields null, whatever basis is passed.
 */
using VALNEVIK.Huxley.API.Entities.PayrollAU;

namespace VALNEVIK.Huxley.API.ARLive.Extensions
{
    public static class PayrollCategoryTypeExtensions
    {
        public static int? GetSuperannuationContributionBasis(this PayrollCategoryType payrollCategoryType, int? contributionBasis)
        {
            return payrollCategoryType == PayrollCategoryType.Superannuation ? contributionBasis : null;
        }
    }
}
