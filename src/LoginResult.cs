/*
 * Result of a login attempt: a success flag, an error message and a token string.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class LoginResult
    {
        public bool Authenticated { get; set; }
        public string ExceptionMessage { get; set; }
        public string token { get; set; }
    }
}
