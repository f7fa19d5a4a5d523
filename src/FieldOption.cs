/*
 * Plain data shapes for ticket form choices: option lists, priorities, statuses, topics and types,
 * plus stored field values. None of them holds logic. Most carry a nullable Selected flag, so a
 * choice can be marked chosen, marked not chosen, or left unset.
 */
namespace Jalredex.TicketingSystem.API.Models
{
    public class FieldOption
    {
        public string Name
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }
        public bool? Selected
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a Name with a Value and links it to a ticket-details record through TicketDetailsId.
    /// That key is held as a string here, while TopicDetailsDto.TicketDetailsID is an int.
    /// </summary>
    public class ListOption
    {
        public string Name
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public string TicketDetailsId
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has the same members as FieldOption, plus DueDateDays, a nullable day count that is null
    /// when no count is given.
    /// </summary>
    public class FieldOptionEx
    {
        public string Name
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }
        public bool? Selected
        {
            get;
            set;
        }
        public int? DueDateDays
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Priority identifiers are strings here, while topic and type identifiers below are ints.
    /// DueDate is a nullable int, not a date value.
    /// </summary>
    public class TicketPriorityDto
    {
        public string TicketPriorityID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public int? DueDate
        {
            get;
            set;
        }

        public bool? Selected
        {
            get;
            set;
        }
    }

    public class TicketStatusDto
    {
        public string TicketStatusID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public bool? Selected
        {
            get;
            set;
        }
    }

    /// <summary>
    /// IsActive is not nullable, so it reads false whenever it has not been assigned.
    /// </summary>
    public class TicketTopicDto
    {
        public int TicketTopicID
        {
            get;
            set;
        }

        public int TicketTypeID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        public bool IsActive
        {
            get;
            set;
        }

        public string KeyName
        {
            get;
            set;
        }

        public bool? Selected
        {
            get;
            set;
        }
    }


    /// <summary>
    /// A bare pair of key and display name, with no identifier and no selection flag.
    /// </summary>
    public class Topic
    {
        public string KeyName
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

    }

    public class TicketTypeDto
    {
        public int TicketTypeID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public bool? Selected
        {
            get;
            set;
        }
    }

    /// <summary>
    /// All three keys are non-nullable ints, so they read 0 when unset. Value is the only text
    /// member.
    /// </summary>
    public class TopicDetailsDto
    {
        public int TicketDetailsID
        {
            get;
            set;
        }

        public int TicketID
        {
            get;
            set;
        }

        public int TicketFieldTypeID
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }
    }

}
