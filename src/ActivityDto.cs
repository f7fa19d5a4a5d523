/*
 * Carries one activity-log entry for a ticket: which field changed, its old and new values as
 * text, who made the change and when it happened.
 */
using System;

namespace Jalredex.TicketingSystem.API.Models
{
    public class ActivityDto
    {
        public int ActivityLogID { get; set; }

        public int ActivityReferenceID { get; set; }

        /// <summary>
        /// Nullable, so an entry can lack a date; DateTimeOffset keeps the UTC offset together with
        /// the time.
        /// </summary>
        public DateTimeOffset? ActivityDate { get; set; }

        public int ActivityTypeID { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public string ActivityType { get; set; }

        public string ActivityBy { get; set; }

        public string ActivityField { get; set; }

        public string TicketNumber { get; set; }
    }
}
