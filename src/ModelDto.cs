/*
 * A product model choice with an id, a name and a nullable selection flag.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class ModelDto
    {
        public int Id { get; set; }
        public string Model { get; set; }
        public bool? IsSelected { get; set; }
    }
}
