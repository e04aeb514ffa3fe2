/*
 * Describes one execution in a serializable short form: identifying codes, a state, three
 * timestamps, the starting user, the linked object and a list of attributes, each under a
 * camelCase JSON name. The copy constructor rebuilds every code and the state through its runtime
 * type. Initialize re-runs the same type-specific setup as the default constructor, which here
 * sets nothing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFExecutionShortInfo : IMessage
  {
    public MWFExecutionShortInfo()
    {
      InitializeSpecificFields();
    }

    /// <summary>
    /// Each non-null code and the state are rebuilt with Activator.CreateInstance on the source
    /// value's runtime type, passing the source value as the only argument. That type therefore
    /// needs a constructor taking it, and subclasses keep their type; null stays null.
    /// </summary>
    public MWFExecutionShortInfo(MWFExecutionShortInfo toCopy)
    {
      Id = (toCopy.Id != null ? (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null);
      Graph = (toCopy.Graph != null ? (MCode) Activator.CreateInstance(toCopy.Graph.GetType(), toCopy.Graph) : null);
      ParentToken = (toCopy.ParentToken != null ? (MCode) Activator.CreateInstance(toCopy.ParentToken.GetType(), toCopy.ParentToken) : null);
      State = (toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
      CreationDate = toCopy.CreationDate;
      StartDate = toCopy.StartDate;
      EndDate = toCopy.EndDate;
      StartUser = (toCopy.StartUser != null ? (MCode) Activator.CreateInstance(toCopy.StartUser.GetType(), toCopy.StartUser) : null);
      ObjectId = (toCopy.ObjectId != null ? (MCode) Activator.CreateInstance(toCopy.ObjectId.GetType(), toCopy.ObjectId) : null);
      ObjectType = (toCopy.ObjectType != null ? (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null);
      // The list itself is new, so adding or removing attributes on the copy leaves the source
      // list unchanged; a null source list makes the List constructor throw ArgumentNullException.
      Attributes = new List<MWFAttribute>(toCopy.Attributes);
    }

    [JsonProperty(PropertyName = "attributes")]
    public IList<MWFAttribute> Attributes { get; set; } = new List<MWFAttribute> ();
    [JsonProperty(PropertyName = "id")]
    public MCode Id { get; set; }
    [JsonProperty(PropertyName = "graph")]
    public MCode Graph { get; set; }
    [JsonProperty(PropertyName = "parentToken")]
    public MCode ParentToken { get; set; }
    [JsonProperty(PropertyName = "state")]
    public MState State { get; set; }
    [JsonProperty(PropertyName = "creationDate")]
    public DateTime CreationDate { get; set; }
    [JsonProperty(PropertyName = "startDate")]
    public DateTime? StartDate { get; set; }
    [JsonProperty(PropertyName = "endDate")]
    public DateTime? EndDate { get; set; }
    [JsonProperty(PropertyName = "startUser")]
    public MCode StartUser { get; set; }
    [JsonProperty(PropertyName = "objectId")]
    public MCode ObjectId { get; set; }
    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType { get; set; }

    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
