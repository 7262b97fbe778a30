/*
 * Shared base for entities: RecordId is the [Key] column, and the read-only Id simply returns it,
 * so the two always agree.
 */
using System.ComponentModel.DataAnnotations;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public abstract class CommonEntityBase : EntityBase2, IEntity
    {
        [Key]
        public int RecordId { get; set; }

        public int Id => RecordId;
    }
}
