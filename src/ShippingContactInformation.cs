namespace Jalredex.TicketingSystem.API
{
    /// <summary>
    /// Shipping contact section of the accounting push.
    /// </summary>
    public class ShippingContactInformation
    {
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }
}
