using TorroVan.LowLevel;
using TorroVan.Types;
using System;
using Newtonsoft.Json;


namespace TorroVan.Messages
{
  /// <summary>
  /// Data binary files encapsulation
  /// </summary>
  [Serializable]
  public class MWFTaskUploadFile : IMessage
  {
    /// <summary>
    /// Uploaded file
    /// </summary>
    [JsonProperty(PropertyName = "file")]
    public BinaryData File = new BinaryData();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskUploadFile() : base()
    {
      // File is already a new BinaryData from its field initializer; the hook adds nothing.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskUploadFile(MWFTaskUploadFile toCopy)
    {
      File = toCopy.File;
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public virtual void Initialize()
    {
      // Only runs the empty field hook.
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
