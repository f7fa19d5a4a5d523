/*
 * Holds a user value, first and last names, and a separate user name, all as strings.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class ReadUser
    {
        public string user { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string userName { get; set; }
    }
}
