/*
 * Groups customer, corporate address and shipping contact details; each is marked Required, so
 * data-annotation validation fails while any of them is null.
 */
using Jalredex.TicketingSystem.API;
using System.ComponentModel.DataAnnotations;

namespace Jalredex.TicketingSystem.API.Models
{
    public class PushtoIntutive
    {
        [Required]
        public CustomerInformation CustomerInformation { get; set; }

        [Required]
        public CorporateAddress CorporateAddress { get; set; }

        [Required]
        public ShippingContactInformation ShippingContactInformation { get; set; }
    }
}
