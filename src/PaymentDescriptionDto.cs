/*
 * A payment choice with a name, a description held in Descrption and a selection flag.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class PaymentDescriptionDto
    {
        public string Name { get; set; }
        public string Descrption { get; set; }
        public bool Selected { get; set; }
    }
}
