/*
 * A country choice with an id, a name and a nullable selection flag.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class CountryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool? Selected { get; set; }
    }
}
