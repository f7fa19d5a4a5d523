/*
 * Signs a user in with the name and password from the command line, prints what the User object
 * reports about them, and lists every user name. When a third argument names a JSON file, it posts
 * that file to TicketsController through Web API hosted in the same process. The controller prints
 * the bound ticket and the contact id that its value provider supplies.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.ValueProviders;
using Jalredex.TicketingSystem.API.Models;

namespace TicketingExample
{
    /// <summary>
    /// Does the host's part: signs a user in against the directory, shows the role, groups and
    /// users, and, given a ticket file, posts it to Web API hosted in memory.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono TicketingExample.exe <user> <password> [<ticket.json>]");
                // Exit codes are 2 for too few arguments, 1 when the credentials are refused, and
                // 0 otherwise.
                return 2;
            }

            User user = new User(args[0], args[1]);
            if (!user.ValidateCredentials())
            {
                Console.WriteLine("not signed in");
                return 1;
            }
            Console.WriteLine("signed in");
            Console.WriteLine("admin: " + user.IsInAdminGroup() + ", role: " + user.Role);
            Console.WriteLine("groups: " + string.Join(", ", user.GetGroups(args[0])));
            Console.WriteLine("users: " + string.Join(", ", new User().GetAllUsers().Select(u => u.UserName)));

            if (args.Length > 2)
            {
                HttpConfiguration config = new HttpConfiguration();
                // The route api/{controller} sends api/tickets to TicketsController, and Web API
                // picks Post for a POST request by the action's name.
                config.Routes.MapHttpRoute("api", "api/{controller}");
                // The client's handler is the HttpServer itself, so the request runs through
                // routing and the controller in memory, and the localhost URL is never contacted
                // over a socket.
                using (HttpClient client = new HttpClient(new HttpServer(config)))
                {
                    StringContent content = new StringContent(File.ReadAllText(args[2]), Encoding.UTF8, "application/json");
                    content.Headers.Add("CustomerContactId", "42");
                    Console.WriteLine("posted: " + (int)client.PostAsync("http://localhost/api/tickets", content).Result.StatusCode);
                }
            }
            return 0;
        }
    }

    public class TicketsController : ApiController
    {
        /// <summary>
        /// The ticket is read from the JSON body, while customerContactId is supplied by
        /// CustomerContactValueProviderFactory rather than by the route, query or body.
        /// </summary>
        public IHttpActionResult Post(NewTicketDto ticket,
            [ValueProvider(typeof(CustomerContactValueProviderFactory))] int customerContactId)
        {
            Console.WriteLine("ticket type: " + ticket.TicketTypeId);
            Console.WriteLine("contact id (header): " + customerContactId);
            Console.WriteLine("user name: " + ticket.UserName);
            foreach (var topic in ticket.Topics)
            {
                Console.WriteLine("topic " + topic.Key + ": "
                    + string.Join(", ", topic.Value.Select(field => field.Key + " = " + field.Value.Value)));
            }
            Console.WriteLine("e-mails: " + string.Join(", ", ticket.Emails.Select(e => e.Email)));
            return Ok();
        }
    }
}
