/*
 * Identifies a ticket by number, id and topic id, with EscalateTo and Notes kept as strings.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class TicketResult
    {
        public string TicketNumber { get; set; }
        public int TicketID { get; set; }
        public int TicketTopicId { get; set; }
        public string EscalateTo { get; set; }
        public string Notes { get; set; }
    }
}
