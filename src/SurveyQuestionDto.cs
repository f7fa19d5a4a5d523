/*
 * A survey question with its text, answer options and option type, each held as a string.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class SurveyQuestionDto
    {
        public int QuestionId { get; set; }
        public string QuestionDescription { get; set; }
        public string AnswerOption { get; set; }
        public string OptionType { get; set; }
    }
}
