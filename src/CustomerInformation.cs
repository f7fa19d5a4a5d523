namespace Jalredex.TicketingSystem.API
{
    /// <summary>
    /// Customer section of the accounting push, named as SalesOrderDto names the same fields.
    /// </summary>
    public class CustomerInformation
    {
        public string CustomerID { get; set; }
        public string CorporateName { get; set; }
        public string Contact { get; set; }
        public string CorporatePhone { get; set; }
        public string CorporateEmail { get; set; }
    }
}
