/*
 * Carries a user name, a caller string and a list of contact rows typed as uspGetContacts_Result.
 */
using System.Collections.Generic;
using Jalredex.TicketingSystem.EntityModel;

namespace Jalredex.TicketingSystem.API.Models
{
    public class NotificationDto
    {
        public string userName { get; set; }
        public string caller { get; set; }

        public List<uspGetContacts_Result> contacts { get; set; }
    }
}
