/*
 * Bank feed transaction entity with its date; journal line links refer to it.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class BankFeedTransactionEntity : CommonEntityBase
    {
        public DateTime Date { get; set; }
    }
}
