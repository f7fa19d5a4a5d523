/*
 * Hosts Web API in memory, with HttpServer as the client's handler, to check how a controller
 * parameter is bound from a content header. Post sends an empty body carrying the header and reads
 * back the string the controller returns.
 */
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.ValueProviders;
using Jalredex.TicketingSystem.API.Models;
using Xunit;

namespace Jalredex.TicketingSystem.API.Models.Tests
{
    public class ContactHeaderController : ApiController
    {
        /// <summary>
        /// The factory supplies this value from a content header whose name matches the parameter.
        /// </summary>
        public string Post([ValueProvider(typeof(CustomerContactValueProviderFactory))] string customerContactId)
        {
            // "unbound" makes a missing value visible in the response.
            return customerContactId ?? "unbound";
        }
    }

    /// <summary>
    /// Content headers bound through Web API hosted in memory.
    /// </summary>
    public class ValueProviderTests
    {
        private static string Post(string headerName, params string[] values)
        {
            HttpConfiguration config = new HttpConfiguration();
            // The route names only the controller, so the POST verb picks the Post action.
            config.Routes.MapHttpRoute("test", "{controller}");
            using (HttpClient client = new HttpClient(new HttpServer(config)))
            {
                StringContent content = new StringContent("");
                if (headerName != null)
                {
                    // The header goes on the content rather than on the request, because the
                    // factory reads content headers.
                    content.Headers.Add(headerName, values);
                }
                HttpResponseMessage response = client.PostAsync("http://localhost/ContactHeader", content).Result;
                return response.Content.ReadAsAsync<string>().Result;
            }
        }

        [Fact]
        public void ParameterBindsFromTheContentHeaderOfItsName()
        {
            Assert.Equal("42", Post("CustomerContactId", "42"));
            // Header names match case-insensitively, and repeated values arrive joined by commas.
            Assert.Equal("42", Post("CUSTOMERCONTACTID", "42"));
            Assert.Equal("7,8", Post("CustomerContactId", "7", "8"));
            Assert.Equal("unbound", Post(null));
        }
    }
}
