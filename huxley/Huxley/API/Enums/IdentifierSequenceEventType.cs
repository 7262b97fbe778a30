/*
 * Names two sequence event kinds, one for invoice numbers and one for bill numbers.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum IdentifierSequenceEventType
    {
        InvoiceNumber = 1,
        BillNumber = 2
    }
}
