/*
 * Binds JSON request bodies to the API models as Web API would, then checks the bound values and
 * the validation rules. Bind runs a JSON string through the Web API JSON formatter, and IsValid
 * runs the DataAnnotations validator over a model. The binding tests cover nested topic
 * dictionaries, contact lists and grid filters whose class depends on their fields. The last test
 * builds an accounting payload in code and checks that it becomes invalid once one section is
 * missing.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using Jalredex.TicketingSystem.API;
using Jalredex.TicketingSystem.API.Models;
using Xunit;

namespace Jalredex.TicketingSystem.API.Models.Tests
{
    /// <summary>
    /// Request bodies read as Web API reads them: through its JsonMediaTypeFormatter, then
    /// validated with DataAnnotations.
    /// </summary>
    public class PayloadTests
    {
        private static T Bind<T>(string json)
        {
            // Single quotes become double quotes so the test JSON can sit in verbatim strings
            // without doubled quotes, which also means no value in these payloads can contain an
            // apostrophe.
            var content = new StringContent(json.Replace('\'', '"'), Encoding.UTF8, "application/json");
            // Only the JSON formatter is offered, so the content type must be application/json,
            // and .Result blocks until the body is read.
            return content.ReadAsAsync<T>(new MediaTypeFormatter[] { new JsonMediaTypeFormatter() }).Result;
        }

        private static bool IsValid(object model)
        {
            // The true argument makes the validator check every attribute on the top-level
            // properties rather than only Required ones; the errors list is discarded because only
            // the verdict is used.
            return Validator.TryValidateObject(model, new ValidationContext(model), new List<ValidationResult>(), true);
        }

        [Fact]
        public void TicketPayloadBindsTopicsFieldsAndEmails()
        {
            // Topics binds as a dictionary of topic name to a dictionary of field key to field, so
            // one topic can hold several keyed fields.
            NewTicketDto ticket = Bind<NewTicketDto>(@"{
                'TicketTypeId': 5, 'CustomerContactId': 42, 'UserName': 'tsuser1', 'ContactModeId': 1,
                'Topics': {
                    'Troubleshooting': { 'Model': { 'KeyName': 'Model', 'Value': 'X200',
                        'Options': [ { 'Name': 'X200', 'Id': '7', 'Selected': true } ] } },
                    'Resolution': { 'Notes': { 'KeyName': 'Notes', 'Value': 'restarted', 'IsDisabled': false } } },
                'Emails': [ { 'Email': 'a@corp.example' }, { 'Email': 'b@corp.example' } ],
                'isVerifiedContact': true }");

            Assert.Equal(5, ticket.TicketTypeId);
            Assert.Equal(42, ticket.CustomerContactId);
            Assert.True(ticket.isVerifiedContact);
            Assert.Equal(2, ticket.Topics.Count);
            // The field is looked up by topic name and then by field key.
            TicketFieldTypeDto model = ticket.Topics["Troubleshooting"]["Model"];
            Assert.Equal("X200", model.Value);
            Assert.Equal("7", Assert.Single(model.Options).Id);
            Assert.False(ticket.Topics["Resolution"]["Notes"].IsDisabled);
            // Model's JSON has no IsDisabled, so the property stays null, while the explicit false
            // on Notes binds as false; the two cases stay distinct.
            Assert.Null(model.IsDisabled);
            // ConvertAll is a List method, so Emails binds as a List.
            Assert.Equal(new[] { "a@corp.example", "b@corp.example" }, ticket.Emails.ConvertAll(e => e.Email));
        }

        [Fact]
        public void NotificationBindsItsContacts()
        {
            NotificationDto notification = Bind<NotificationDto>(@"{ 'userName': 'tsadmin', 'caller': 'IVR',
                'contacts': [ { 'CustomerContactId': 3, 'Name': 'Ann', 'Phone': '555-0101', 'Email': 'ann@corp.example' },
                              { 'CustomerContactId': 4, 'Name': 'Ben', 'Phone': '555-0102', 'Email': 'ben@corp.example' } ] }");

            Assert.Equal("IVR", notification.caller);
            Assert.Equal(2, notification.contacts.Count);
            Assert.Equal(4, notification.contacts[1].CustomerContactId);
            Assert.Equal("ann@corp.example", notification.contacts[0].Email);
        }

        [Fact]
        public void GridQueryBindsEachFilterToItsClass()
        {
            // Each filterModel entry is keyed by column, and its class depends on its fields: an
            // entry with a date field binds as DateFilterOption, the rest as FilterOption.
            QuerystringParameter query = Bind<QuerystringParameter>(@"{ 'startRow': 0, 'endRow': 100,
                'filterModel': {
                    'TicketNumber': { 'type': 'contains', 'filter': 'TK-1' },
                    'CreatedOn': { 'type': 'inRange', 'dateFrom': '2026-01-01', 'dateTo': '2026-02-01' },
                    'DueDate': { 'type': 'lessThan', 'dateTo': '2026-03-01' },
                    'Status': null },
                'sortModel': { 'colId': 'CreatedOn', 'sort': 'desc' } }");

            FilterOption text = Assert.IsType<FilterOption>(query.filterModel["TicketNumber"]);
            Assert.Equal("TK-1", text.filter);
            DateFilterOption range = Assert.IsType<DateFilterOption>(query.filterModel["CreatedOn"]);
            Assert.Equal("2026-01-01", range.dateFrom);
            Assert.Equal("2026-02-01", range.dateTo);
            // DueDate has only dateTo, and one date field is still enough for it to bind as a date
            // filter.
            Assert.Equal("2026-03-01", Assert.IsType<DateFilterOption>(query.filterModel["DueDate"]).dateTo);
            // An explicit null entry keeps its key and binds as null rather than being dropped.
            Assert.Null(query.filterModel["Status"]);
            // sortModel binds as a single object, not an array of sorts.
            Assert.Equal("desc", query.sortModel.sort);
        }

        [Fact]
        public void AccountingPushNeedsAllThreeSections()
        {
            // Each section gets one field; only whether a section is present matters here.
            var push = new PushtoIntutive
            {
                CustomerInformation = new CustomerInformation { CustomerID = "C-1" },
                CorporateAddress = new CorporateAddress { City = "Springfield" },
                ShippingContactInformation = new ShippingContactInformation { Contact = "Ann" }
            };
            Assert.True(IsValid(push));

            // Only CorporateAddress is removed, so this test checks just one of the three
            // sections.
            push.CorporateAddress = null;
            Assert.False(IsValid(push));
        }
    }
}
