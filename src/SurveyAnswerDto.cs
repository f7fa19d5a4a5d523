/*
 * One answer text for a question in a survey, both given by id.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class SurveyAnswerDto
    {
        public string Answer { get; set; }
        public int QuestionId { get; set; }
        public int SurveyId { get; set; }
    }
}
