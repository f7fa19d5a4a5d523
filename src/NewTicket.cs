/*
 * Describes the form fields of a ticket topic whose object is ShippingForms, with one class per
 * field. Each field class repeats the property set of TicketFieldTypeDto: three ids, a current
 * Value, option and list data, display and control metadata, and flags for active, required,
 * disabled and enabled-on-escalate or enabled-on-close states. The classes differ only in how a
 * few members are typed, mainly Value, Options and OptionsEx. ShippingForms gathers one instance
 * of each field class together with a title, and Topics wraps ShippingForms under a single
 * property.
 */
using System.Collections.Generic;

namespace Jalredex.TicketingSystem.API.Models
{
    /// <summary>
    /// One selectable choice, with a string Id, a name and a flag telling whether it is chosen;
    /// Model and TicketStatusID hold lists of these.
    /// </summary>
    public class Option
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public bool Selected { get; set; }

    }
    /// <summary>
    /// Field class whose Options list is typed as Option, so each entry carries a name, an id and a
    /// selected state rather than an untyped object.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// TicketDetailsId, TicketFieldTypeID and TicketTopicID appear in this order on every field
        /// class in this file and are plain int, so each reads 0 when unset.
        /// </summary>
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<Option> Options { get; set; }
        /// <summary>
        /// OptionsEx, ListValues and ListHeader are typed as object here, so nothing in this class
        /// fixes the shape of their contents.
        /// </summary>
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        /// <summary>
        /// DataType and ControlType are free strings; no member here limits them to a fixed set of
        /// values.
        /// </summary>
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// IsActive and IsRequired are plain bool and default to false when no value is set.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        /// <summary>
        /// Both enabled-on flags are plain bool as well, so a field counts as disabled on escalate
        /// and on close unless set to true.
        /// </summary>
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Same members as Model except Options, which holds untyped objects instead of Option entries.
    /// </summary>
    public class SerialNumber
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Identical in members and types to SerialNumber; the two differ only by class name.
    /// </summary>
    public class WorkOrderNumber
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }

    /// <summary>
    /// Same members and types as SerialNumber, including a string Value.
    /// </summary>
    public class Notes
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Same members and types as SerialNumber, including a string Value.
    /// </summary>
    public class Resolution
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Value is typed as object rather than string, so it can hold any value, not only text; the
    /// other members match SerialNumber.
    /// </summary>
    public class Escalate
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public object Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }

    /// <summary>
    /// A choice like Option with an added DueDateDays count, which reads 0 when unset.
    /// </summary>
    public class OptionsEx
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public bool Selected { get; set; }

        public int DueDateDays { get; set; }
    }

    /// <summary>
    /// The only field class here whose OptionsEx list is typed, holding OptionsEx entries, so each
    /// choice carries its own DueDateDays next to its name, id and selected state.
    /// </summary>
    public class TicketPriorityID
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<object> Options { get; set; }
        public List<OptionsEx> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Like Model, its Options list holds typed Option entries, while OptionsEx and ListValues stay
    /// untyped.
    /// </summary>
    public class TicketStatusID
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<Option> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    
    /// <summary>
    /// Value is typed as object, as in Escalate, so it is not limited to a string.
    /// </summary>
    public class CreatedBy
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public object Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Value is a string, so a date arrives as text and this class sets no format for it.
    /// </summary>
    public class DueDate
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }

    /// <summary>
    /// The only field class here whose Value is a bool, so an unset value reads false rather than
    /// null.
    /// </summary>
    public class IsSurvey
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public bool Value { get; set; }
        public List<object> Options { get; set; }
        public List<object> OptionsEx { get; set; }
        public List<object> ListValues { get; set; }
        public object ListHeader { get; set; }
        public string DataType { get; set; }
        public string ControlType { get; set; }
        public string DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// The loosest field class: besides the lists, DataType, ControlType, DisplayName, IsDisabled
    /// and IsEnabledOnEscalate are typed as object, while IsActive, IsRequired and IsEnabledOnClose
    /// stay bool.
    /// </summary>
    public class ReferenceId
    {
        public int TicketDetailsId { get; set; }
        public int TicketFieldTypeID { get; set; }
        public int TicketTopicID { get; set; }
        public string Value { get; set; }
        public object Options { get; set; }
        public object OptionsEx { get; set; }
        public object ListValues { get; set; }
        public object ListHeader { get; set; }
        public object DataType { get; set; }
        public object ControlType { get; set; }
        public object DisplayName { get; set; }
        public bool IsActive { get; set; }
        public bool IsRequired { get; set; }
        public string KeyName { get; set; }
        public string ControlName { get; set; }
        public object IsDisabled { get; set; }
        public object IsEnabledOnEscalate { get; set; }
        public bool IsEnabledOnClose { get; set; }
    }
    /// <summary>
    /// Holds one property per field class, each named after its type, plus a lowercase title
    /// string; any field left unset stays null.
    /// </summary>
    public class ShippingForms
    {
        public Model Model { get; set; }
        public SerialNumber SerialNumber { get; set; }
        public WorkOrderNumber WorkOrderNumber { get; set; }
        public Notes Notes { get; set; }
        public Resolution Resolution { get; set; }
        public Escalate Escalate { get; set; }
        public TicketPriorityID TicketPriorityID { get; set; }
        public TicketStatusID TicketStatusID { get; set; }
        public CreatedBy CreatedBy { get; set; }
        public DueDate DueDate { get; set; }
        public IsSurvey IsSurvey { get; set; }
        public ReferenceId ReferenceId { get; set; }
        public string title { get; set; }
    }

    /// <summary>
    /// Wraps ShippingForms under one property of the same name.
    /// </summary>
    public class Topics
    {
        public ShippingForms ShippingForms { get; set; }
    }    

}
