/*
 * Holds the settings shared by the workflow graph messages: labels and descriptions, a form
 * definition, an email template, allowed object types, link and logging flags, a preservation
 * duration and the creator, operator and supervisor code lists. MWFGraphData, MWFGraphCreateData
 * and MWFGraphInfo derive from it in that chain. Each of their default constructors runs this one
 * first, so all start with the defaults below. Copy constructors also run base to derived, each
 * copying only its own members.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFGraphBaseData : IMessage
  {
    public MWFGraphBaseData()
    {
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copies every list into a new list and rebuilds the form definition, email template, duration
    /// and default operator through their runtime types' constructors. Each source list must be
    /// non-null or the List constructor throws. The three flags are taken from the source, so the
    /// defaults are not reapplied.
    /// </summary>
    public MWFGraphBaseData(MWFGraphBaseData toCopy)
    {
      Labels = new List<MLocalizedLabel>(toCopy.Labels);
      Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
      FormDefinition = (toCopy.FormDefinition != null ? (MWFFormDefinition) Activator.CreateInstance(toCopy.FormDefinition.GetType(), toCopy.FormDefinition) : null);
      EmailTemplate = (toCopy.EmailTemplate != null ? (MCode) Activator.CreateInstance(toCopy.EmailTemplate.GetType(), toCopy.EmailTemplate) : null);
      ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
      UniqueForObject = toCopy.UniqueForObject;
      ObjectMandatory = toCopy.ObjectMandatory;
      SaveEventLog = toCopy.SaveEventLog;
      PreservationDuration = (toCopy.PreservationDuration != null ? (MDuration) Activator.CreateInstance(toCopy.PreservationDuration.GetType(), toCopy.PreservationDuration) : null);
      Creators = new List<MCode>(toCopy.Creators);
      CreatorGroups = new List<MCode>(toCopy.CreatorGroups);
      DefaultOperator = (toCopy.DefaultOperator != null ? (MCode) Activator.CreateInstance(toCopy.DefaultOperator.GetType(), toCopy.DefaultOperator) : null);
      Operators = new List<MCode>(toCopy.Operators);
      OperatorGroups = new List<MCode>(toCopy.OperatorGroups);
      Supervisors = new List<MCode>(toCopy.Supervisors);
      SupervisorGroups = new List<MCode>(toCopy.SupervisorGroups);
    }

    [JsonProperty(PropertyName = "labels")]
    public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel> ();
    [JsonProperty(PropertyName = "descriptions")]
    public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription> ();
    [JsonProperty(PropertyName = "formDefinition")]
    public MWFFormDefinition FormDefinition { get; set; }
    [JsonProperty(PropertyName = "emailTemplate")]
    public MCode EmailTemplate { get; set; }
    [JsonProperty(PropertyName = "objectTypes")]
    public IList<MCode> ObjectTypes { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "uniqueForObject")]
    public EWorkflowObjectLinkMode UniqueForObject { get; set; }
    [JsonProperty(PropertyName = "objectMandatory")]
    public bool ObjectMandatory { get; set; }
    [JsonProperty(PropertyName = "saveEventLog")]
    public bool SaveEventLog { get; set; }
    [JsonProperty(PropertyName = "preservationDuration")]
    public MDuration PreservationDuration { get; set; }
    [JsonProperty(PropertyName = "creators")]
    public IList<MCode> Creators { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "creatorGroups")]
    public IList<MCode> CreatorGroups { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "defaultOperator")]
    public MCode DefaultOperator { get; set; }
    [JsonProperty(PropertyName = "operators")]
    public IList<MCode> Operators { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "operatorGroups")]
    public IList<MCode> OperatorGroups { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "supervisors")]
    public IList<MCode> Supervisors { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "supervisorGroups")]
    public IList<MCode> SupervisorGroups { get; set; } = new List<MCode> ();

    /// <summary>
    /// On an existing instance this resets only the three flags and leaves every list and reference
    /// as it is. Derived overrides call it before their own setup.
    /// </summary>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
      // Defaults: link mode Always, object not mandatory, event logging on.
      UniqueForObject = EWorkflowObjectLinkMode.Always;
      ObjectMandatory = false;
      SaveEventLog = true;
    }
  }
}
