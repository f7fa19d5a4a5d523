/*
 * Describes one contact mode with an id, an internal name, a display name and a nullable selection
 * flag, where null is kept apart from false.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class ContactModeDto
    {
        public int ContactModeId { get; set; }
        public string Name { get; set; }
        public bool? Selected { get; set; }
        public string DisplayName { get; set; }
    }
}
