/*
 * A dashboard count for one ticket type, with an ID and a header.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class DashboardTicketType
    {
        public int ID { get; set; }
        public string Header { get; set; }
        public int Count { get; set; }
        
    }
}
