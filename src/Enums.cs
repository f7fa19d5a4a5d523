/*
 * Enumerations with fixed integer values for contact modes, months, ticket statuses and ticket
 * types. InPerson and WebForm carry Description attributes that give display text with a space.
 */
using System.ComponentModel;

namespace Jalredex.TicketingSystem.API.Models
{
    public enum Contactmode
    {
        Email = 0,
        Phone = 1,
        Mail = 2,
        Fax = 3,
        [Description("In Person")]
        InPerson = 4,
        [Description("Web Form")]
        WebForm = 5
    }

    public enum Months
    {
        /// <summary>
        /// Months count from zero, so January is 0 and December is 11. That is one less than the
        /// usual calendar month number.
        /// </summary>
        January = 0,
        February = 1,
        March = 2,
        April = 3,
        May = 4,
        June = 5,
        July = 6,
        August = 7,
        September = 8,
        October = 9,
        November = 10,
        December = 11
    }

    public enum Status
    {
        InProgress = 0,
        Closed = 1
    }

    public enum TicketTypeEnum
    {
        General = 0,
        Training = 1,
        Order = 2,
        Badge = 3,
        OrderQuote = 4,
        TechSupport = 5,
        Serivce = 6
    }
}
