using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task search data that adds the user to the shared workflow search data; User starts null.
  /// </summary>
  [Serializable]
  public class MWFTaskSearchBaseData : MWFSearchBaseData
  {
    /// <summary>
    /// User to get the tasks for
    /// </summary>
    [JsonProperty(PropertyName = "user")]
    public MCode User;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskSearchBaseData() : base()
    {
      // The hook is empty, so User stays null until set.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskSearchBaseData(MWFTaskSearchBaseData toCopy) : base(toCopy)
    {
      // Rebuilt through the runtime type, keeping any MCode subclass; null stays null.
      User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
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
