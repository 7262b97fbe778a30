/*
 * Entity for a named, typed property with six nullable value columns, one per CLR type, so a row
 * can leave the columns it does not use null.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class CompanyPropertyEntity : CommonEntityBase
    {
        public string Name { get; set; }
        public int Type { get; set; }
        public int? ValueInt { get; set; }
        public long? ValueLong { get; set; }
        public string ValueString { get; set; }
        public bool? ValueBool { get; set; }
        /// <summary>
        /// ValueFloat holds a decimal despite its name.
        /// </summary>
        public decimal? ValueFloat { get; set; }
        public DateTime? ValueDateTime { get; set; }
    }
}
