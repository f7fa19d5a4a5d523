/*
 * One month's open and closed ticket counts, with the month kept as text.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class OpenvsClosed
    {
        public int ID { get; set; }
        public string Month { get; set; }
        public int OpenTicketCount { get; set; }
        public int ClosedTicketCount { get; set; }
    }
}
