using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Data binary files encapsulation
  /// </summary>
  [Serializable]
  public class MWFTaskUploadData : IMessage
  {
    /// <summary>
    /// Binary data that contains the uploaded files (in Base 64)
    /// </summary>
    [JsonProperty(PropertyName = "uploadedFiles")]
    public IList<MWFTaskUploadFile> UploadedFiles = new List<MWFTaskUploadFile>();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskUploadData() : base()
    {
      // The hook is empty, so UploadedFiles starts as an empty list.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskUploadData(MWFTaskUploadData toCopy)
    {
      // A new list holding the same file entries, so editing an entry also changes the source.
      UploadedFiles = new List<MWFTaskUploadFile>(toCopy.UploadedFiles);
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
