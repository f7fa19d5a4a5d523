/*
 * Pairs a contact mode name with a count, keyed by an integer ID.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class ContactModeTrend
    {
        public int ID { get; set; }
        public int Count { get; set; }
        public string ContactMode { get; set; }
        
    }
}
