/*
 * Links a survey id to a ticket number, with a flag telling whether it is open.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class SurveyDto
    {
        public int SurveyId { get; set; }
        public string TicketNumber { get; set; }
        public bool isOpen { get; set; }
    }
}
