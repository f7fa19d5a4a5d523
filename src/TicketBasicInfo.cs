/*
 * Lookup data for building a ticket form: ticket types, contact modes and topics, plus two
 * topic-field maps that go from one string key, then a second, to a TicketFieldTypeDto.
 */
using System.Collections.Generic;
using Jalredex.TicketingSystem.EntityModel;

namespace Jalredex.TicketingSystem.API.Models
{
    public class TicketBasicInfo
    {
        public IEnumerable<TicketTypeDto> ticketsType { get; set; }
        public IEnumerable<ContactModeDto> contactsMode { get; set; }
        public IEnumerable<TicketTopicDto> ticketTopics { get; set; }
        public Dictionary<string,Dictionary<string,TicketFieldTypeDto>> troubleshootingTopicdetails { get; set; }
        public Dictionary<string, Dictionary<string, TicketFieldTypeDto>> BadgeTopicdetails { get; set; }
    }
}
