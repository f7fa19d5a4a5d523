/*
 * Holds one activity-log entry whose change is already written as a single ActivityContent string,
 * rather than the separate old and new values that ActivityDto carries.
 */
using System;

namespace Jalredex.TicketingSystem.API.Models
{
    public class ActivityHistory
    {
        public int ActivityLogID { get; set; }

        public DateTimeOffset? ActivityDate { get; set; }

        public string ActivityContent { get; set; }

        public string ActivityBy { get; set; }

        public string ActivityField { get; set; }

        public string TicketNumber { get; set; }
    }
}
