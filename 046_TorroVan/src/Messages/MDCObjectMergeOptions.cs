/*
 * Describes a merge: a source object, the codes of the objects to merge, and binary data. The copy
 * constructor clones the source code, copies the code list into a new list, and assigns the binary
 * data by reference.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectMergeOptions: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "sourceObject")]
    public MCode SourceObject;
    [JsonProperty(PropertyName = "objectsToMerge")]
    public IList<MCode> ObjectsToMerge = new List<MCode>();
    [JsonProperty(PropertyName = "binary")]
    public BinaryData Binary = new BinaryData();

    #region Life cycle
    //Constructor
    public MDCObjectMergeOptions() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectMergeOptions(MDCObjectMergeOptions toCopy) {
      SourceObject = toCopy.SourceObject != null ? (MCode)Activator.CreateInstance(toCopy.SourceObject.GetType(), toCopy.SourceObject) : null;
      // The new list shares its MCode elements with the source.
      ObjectsToMerge = new List<MCode>(toCopy.ObjectsToMerge);
      // Not cloned: the copy and the original refer to the same BinaryData instance.
      Binary = toCopy.Binary;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public virtual void Initialize() {
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion
  }
}
