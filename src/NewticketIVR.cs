/*
 * Carries the same ticket data as NewTicketDto under differently cased names, with Emails held as
 * untyped objects rather than EmailModel entries.
 */
using System.Collections.Generic;

namespace Jalredex.TicketingSystem.API.Models
{
    public class NewticketIVR
    {
        public int ContactModeId { get; set; }
        public int ticketTypeId { get; set; }
        public Dictionary<string, Dictionary<string, TicketFieldTypeDto>> Topics { get; set; }
        public string username { get; set; }
        public int CustomerContactId { get; set; }
        public List<object> Emails { get; set; }
        public bool IsVerifiedContact { get; set; }
    }
}
