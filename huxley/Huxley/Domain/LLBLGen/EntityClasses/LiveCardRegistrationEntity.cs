/*
 * Holds a card id, an optional registration Guid, a card info hash string and ChangeCtr bytes.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class LiveCardRegistrationEntity : CommonEntityBase
    {
        public int CardId { get; set; }
        public byte[] ChangeCtr { get; set; }
        public Guid? RegistrationId { get; set; }
        public string CardInfoHash { get; set; }
    }
}
