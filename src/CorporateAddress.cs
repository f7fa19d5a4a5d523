namespace Jalredex.TicketingSystem.API
{
    /// <summary>
    /// Corporate address section of the accounting push.
    /// </summary>
    public class CorporateAddress
    {
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
    }
}
