/*
 * Bundles a sequence of activity entries with a list of following names held as plain strings.
 */
using System.Collections.Generic;

namespace Jalredex.TicketingSystem.API.Models
{
    public class ActivityFollowingDto
    {
        public IEnumerable<ActivityDto> Activities { get; set; }

        public List<string> Followings { get; set; }        
    }
}
