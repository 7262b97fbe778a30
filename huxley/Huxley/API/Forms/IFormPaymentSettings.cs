/*
 * Declares IFormPaymentSettings, an interface with no members of its own.
 */
namespace VALNEVIK.Huxley.API.Forms
{
    public interface IFormPaymentSettings
    {
    }
}
