namespace Jalredex.TicketingSystem.Notification
{
    /// <summary>
    /// One e-mail address a ticket notification goes to.
    /// </summary>
    public class EmailModel
    {
        public string Email { get; set; }
    }
}
