/*
 * Holds a date and the hours paid on it as a decimal.
 */
using System;

namespace VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses
{
    public class TimesheetEntryEntity : CommonEntityBase
    {
        public DateTime Date { get; set; }
        public decimal HoursPaid { get; set; }
    }
}
