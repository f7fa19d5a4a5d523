/*
 * Metadata for a file attached to a ticket: name, size, uploader and creation and modification
 * stamps; TicketID and FileSize are nullable, so either may be absent.
 */
using System;

namespace Jalredex.TicketingSystem.API.Models
{
    public class TicketAttachmentDto
    {
        public int TicketAttachmentId { get; set; }
        public int? TicketID { get; set; }
        public string Filename { get; set; }
        public int? FileSize { get; set; }
        public string UploadedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
