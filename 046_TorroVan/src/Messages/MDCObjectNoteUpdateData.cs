/*
 * Holds the text of a note and optional binary content, for updating a note. The copy constructor
 * copies the text and recreates the binary content through its runtime type's constructor when it
 * is present.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectNoteUpdateData: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "text")]
    public string Text;
    [JsonProperty(PropertyName = "data")]
    public MBinaryContentCreateData Data;

    #region Life cycle
    //Constructor
    public MDCObjectNoteUpdateData() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectNoteUpdateData(MDCObjectNoteUpdateData toCopy) {
      Text = toCopy.Text;
      // The copy gets its own content object, so the copies do not share binary content data.
      Data = toCopy.Data != null ? (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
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
