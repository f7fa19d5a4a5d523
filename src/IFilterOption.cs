using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jalredex.TicketingSystem.API.Models
{
    /// <summary>
    /// One column filter of the grid query: FilterOption for text, DateFilterOption for dates.
    /// </summary>
    [JsonConverter(typeof(FilterOptionConverter))]
    public interface IFilterOption
    {
    }

    /// <summary>
    /// Reads a filter entry as DateFilterOption when it carries dateFrom or dateTo, else as
    /// FilterOption. Writing is left to Json.NET.
    /// </summary>
    public class FilterOptionConverter : JsonConverter
    {
        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(IFilterOption).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            JObject entry = JObject.Load(reader);
            IFilterOption option;
            if (entry["dateFrom"] != null || entry["dateTo"] != null)
            {
                option = new DateFilterOption();
            }
            else
            {
                option = new FilterOption();
            }
            serializer.Populate(entry.CreateReader(), option);
            return option;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
