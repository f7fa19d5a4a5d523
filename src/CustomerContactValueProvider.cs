/*
 * Supplies Web API model binding with values read from the request's content headers, not its
 * other headers. The factory builds a new provider for each action context, and the constructor
 * copies the headers at that moment into a case-insensitive lookup that later calls only read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.ValueProviders;
using System.Web.Http.Controllers;

namespace Jalredex.TicketingSystem.API.Models
{
    public class CustomerContactValueProvider : IValueProvider
    {
        /// <summary>
        /// Maps a header name to its joined value; keys compare with OrdinalIgnoreCase, so
        /// "Content-Type" and "content-type" find the same entry.
        /// </summary>
        private Dictionary<string, string> _values;

        public CustomerContactValueProvider(HttpActionContext actionContext)
        {
            if (actionContext == null)
            {
                throw new ArgumentNullException("actionContext");
            }

            _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var header in actionContext.Request.Content.Headers)
            {
                // A header with the values "a" and "b" is stored as "a,b"; the indexer assignment
                // means a repeated key keeps its last value.
                _values[header.Key] = string.Join(",", header.Value);
            }
        }

        /// <summary>
        /// Treats the prefix as a whole key, so only an exact header name, ignoring case, counts as
        /// a match.
        /// </summary>
        public bool ContainsPrefix(string prefix)
        {
            return prefix != null && _values.ContainsKey(prefix);
        }

        public ValueProviderResult GetValue(string key)
        {
            string value;
            if (key != null && _values.TryGetValue(key, out value))
            {
                // Raw and attempted values are the same joined string, and conversion uses the
                // invariant culture so the result does not depend on server locale.
                return new ValueProviderResult(value, value, CultureInfo.InvariantCulture);
            }
            // A null result tells the binder there is no value, both for an unknown key and for a
            // null key.
            return null;
        }
    }

    public class CustomerContactValueProviderFactory : ValueProviderFactory
    {
        public override IValueProvider GetValueProvider(HttpActionContext actionContext)
        {
            return new CustomerContactValueProvider(actionContext);
        }
    }
}
