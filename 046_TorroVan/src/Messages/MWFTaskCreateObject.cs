using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task for objects uploading
  /// </summary>
  [Serializable]
  public class MWFTaskCreateObject : MWFTask
  {
    /// <summary>
    /// Type of the objects that can be praticipate in the task execution
    /// </summary>
    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType;
    /// <summary>
    /// Parent object for uploaded objects
    /// </summary>
    [JsonProperty(PropertyName = "objectParentId")]
    public MCode ObjectParentId;
    /// <summary>
    /// All objects that have been created by the task
    /// </summary>
    [JsonProperty(PropertyName = "createdObjects")]
    public IList<MCode> CreatedObjects = new List<MCode>();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskCreateObject() : base()
    {
      // The hook is empty here, so construction leaves ObjectType and ObjectParentId null and
      // CreatedObjects as a new empty list.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskCreateObject(MWFTaskCreateObject toCopy) : base(toCopy)
    {
      // Each code is rebuilt through its runtime type's copy constructor, so a subclass of MCode
      // stays that subclass; a null source stays null.
      ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
      ObjectParentId = toCopy.ObjectParentId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectParentId.GetType(), toCopy.ObjectParentId) : null;
      // Only the list is new; the MCode items in it are the same instances as in the source.
      CreatedObjects = new List<MCode>(toCopy.CreatedObjects);
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      // The base reset runs first so the specific fields are set last and are not overwritten by
      // it.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
