using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task for objects upload
  /// </summary>
  [Serializable]
  public class MWFTaskUpload : MWFTask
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
    /// Request identifier that ables to retrieve files to upload through a requestGetData query
    /// </summary>
    [JsonProperty(PropertyName = "requestId")]
    public MCode RequestId;
    /// <summary>
    /// All objects that have been uploaded as a result of the task execution
    /// </summary>
    [JsonProperty(PropertyName = "uploadedObjects")]
    public IList<MCode> UploadedObjects = new List<MCode>();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskUpload() : base()
    {
      // The hook is empty, so the codes start null and UploadedObjects as an empty list.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskUpload(MWFTaskUpload toCopy) : base(toCopy)
    {
      // Each code is rebuilt through its runtime type, keeping MCode subclasses; nulls stay null.
      ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
      ObjectParentId = toCopy.ObjectParentId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectParentId.GetType(), toCopy.ObjectParentId) : null;
      RequestId = toCopy.RequestId != null ? (MCode)Activator.CreateInstance(toCopy.RequestId.GetType(), toCopy.RequestId) : null;
      // A new list holding the same MCode instances as the source.
      UploadedObjects = new List<MCode>(toCopy.UploadedObjects);
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      // Base reset first, then the fields of this class.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
