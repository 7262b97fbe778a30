/*
 * Describes an email sending profile as an entity with an Id. It holds sender and reply-to
 * details, a carbon-copy flag with its address, a ContentDelivery option, and a byte-array
 * ChangeCtr.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities.Notification;

namespace VALNEVIK.Huxley.API.Entities
{
    public interface ICompanySendEmailProfile : IEntity
    {
        byte[] ChangeCtr { get; set; }
        string FromName { get; set; }
        string ReplyToEmail { get; set; }
        bool Ccme { get; set; }
        string CctoEmail { get; set; }
        ContentDelivery SendEmailOption { get; set; }
    }
}
