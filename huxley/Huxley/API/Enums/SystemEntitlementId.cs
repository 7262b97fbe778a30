/*
 * Lists ten system entitlement areas with explicit values 1 to 10, from Accounts to Lists.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum SystemEntitlementId
    {
        Accounts = 1,
        Banking = 2,
        Sales = 3,
        Purchases = 4,
        Payroll = 5,
        Inventory = 6,
        CardFile = 7,
        Reports = 8,
        Setup = 9,
        Lists = 10
    }
}
