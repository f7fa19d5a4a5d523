/*
 * A customer type choice with a name, a value and a non-nullable selection flag named Seleted.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class CustomerTypeDto
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Seleted { get; set; }
    }
}
