/*
 * Holds a data file id and an optional data file Guid.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class LicenceEntity : CommonEntityBase
    {
        public int DataFileId { get; set; }
        public Guid? DataFileGuid { get; set; }
    }
}
