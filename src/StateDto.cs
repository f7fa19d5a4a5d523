/*
 * A state choice with an id, a name and a non-nullable selection flag.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class StateDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }
}
