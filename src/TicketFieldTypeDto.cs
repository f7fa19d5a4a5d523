/*
 * Describes one ticket form field: its current value as text, typed option and list data, a list
 * header, display and control metadata, and flags for active, required, disabled and enabled on
 * escalate or close.
 */
using System.Collections.Generic;

namespace Jalredex.TicketingSystem.API.Models
{
    public class TicketFieldTypeDto
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<FieldOption> Options { get; set; }
        public List<FieldOptionEx> OptionsEx { get; set; }
        public List<ListOption> ListValues { get; set; }
        public string ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        /// <summary>
        /// Nullable, as is IsEnabledOnEscalate, so null stays distinct from false; IsEnabledOnClose
        /// is plain bool and reads false when unset.
        /// </summary>
        public bool? IsDisabled { get; set; }
        public bool? IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
}
