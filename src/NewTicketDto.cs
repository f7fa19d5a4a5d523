/*
 * Request to create a ticket: ticket type, customer contact, user name, contact mode, topic field
 * values, emails and a verified-contact flag.
 */
using System.Collections.Generic;
using Jalredex.TicketingSystem.Notification;

namespace Jalredex.TicketingSystem.API.Models
{
    public class NewTicketDto
    {
        public int TicketTypeId { get; set; }
        public int CustomerContactId { get; set; }
        public string UserName { get; set; }
        public int ContactModeId { get; set; }
        /// <summary>
        /// Two-level lookup by string keys, so Topics["A"]["B"] yields one TicketFieldTypeDto.
        /// </summary>
        public Dictionary<string,Dictionary<string,TicketFieldTypeDto>> Topics { get; set; }
        public List<EmailModel> Emails { get; set; }
        public bool isVerifiedContact { get; set; }
    }
}
