namespace Jalredex.TicketingSystem.EntityModel
{
    /// <summary>
    /// One contact row as the uspGetContacts stored procedure returns it.
    /// </summary>
    public class uspGetContacts_Result
    {
        public int CustomerContactId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }
}
