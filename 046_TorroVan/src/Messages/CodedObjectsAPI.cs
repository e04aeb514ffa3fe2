using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVan.Messages
{
  // **************************************************************************
  // Message MCodeAndType
  // **************************************************************************

  /// <summary>
  /// Code and type of an object.
  /// </summary>
  [Serializable]
  public class MCodeAndType : MCode
  {
    /// <summary>
    /// Optional type of object.
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MCodeAndType()
    {
      // The MCode constructor has already run, and Type starts as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MCodeAndType to copy</param>
    public MCodeAndType(MCodeAndType toCopy) : base(toCopy)
    {
      // Type is not part of MCode.Equals, so two objects that differ only in Type compare equal.
      Type = toCopy.Type;
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public override void Initialize()
    {
      // Initialize delegates to MCode's reset, which clears nothing.
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }

  // **************************************************************************
  // Message MCodedObject
  // **************************************************************************

  /// <summary>
  /// Base information shared by most coded objects.
  /// </summary>
  [Serializable]
  public class MCodedObject : IMessage
  {
    /// <summary>
    /// Unique identifier of object.
    /// </summary>
    [JsonProperty(PropertyName = "code")]
    public MCode Code;

    /// <summary>
    /// Localized labels of object.
    /// </summary>
    [JsonProperty(PropertyName = "labels")]
    public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

    /// <summary>
    /// Localized descriptions of object.
    /// </summary>
    [JsonProperty(PropertyName = "descriptions")]
    public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MCodedObject()
    {
      // Labels and Descriptions start as empty lists, not null. Code starts as null.
      InitializeSpecificFields();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="toCopy">The MCodedObject to copy</param>
    public MCodedObject(MCodedObject toCopy)
    {
      // The code is cloned by runtime type, so an MCodeAndType stays an MCodeAndType.
      Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
      // Only the list is new; the label and description objects are shared with the source. A null
      // source list throws here.
      Labels = new List<MLocalizedLabel>(toCopy.Labels);
      Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
    }

    /// <inheritdoc cref="IMessage.Initialize"/>
    public virtual void Initialize()
    {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
