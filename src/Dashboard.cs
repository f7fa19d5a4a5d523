/*
 * Models a dashboard tile with a header, a count and the grid query behind it: a row range,
 * filters per key and one sort setting.
 */
using System.Collections.Generic;

namespace Jalredex.TicketingSystem.API.Models
{
    public class Dashboard
    {
        public int DashboardID { get; set; }
        public string Header { get; set; }
        public int Count { get; set; }
        public QuerystringParameter QuerystringUrl { get; set; }
        
    }
    public class QuerystringParameter
    {
        public int startRow { get; set; }
        public int endRow { get; set; }
        /// <summary>
        /// Each entry is either a text filter or a date-range filter, both implementing
        /// IFilterOption; dates stay as strings.
        /// </summary>
        public Dictionary<string, IFilterOption> filterModel { get; set; }
        /// <summary>
        /// Holds one column id and one direction, so only a single sort column can be expressed.
        /// </summary>
        public SortOption sortModel { get; set; }
    }
    public class FilterOption : IFilterOption
    {
        public string type { get; set; }
        public string filter { get; set; }
    }
    public class DateFilterOption : IFilterOption
    {
        public string type { get; set; }
        public string dateFrom { get; set; }
        public string dateTo { get; set; }
    }
    public class SortOption
    {
        public string colId { get; set; }
        public string sort { get; set; }
    }
}
