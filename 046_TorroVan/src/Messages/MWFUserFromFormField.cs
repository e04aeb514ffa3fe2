using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// User operator's definition by the value of a form's field’s value.
  /// </summary>
  [Serializable]
  public class MWFUserFromFormField : MWFUser
  {
    /// <summary>
    /// Code of the form's field containing the user to be in charge of the task operations
    /// </summary>
    [JsonProperty(PropertyName = "userField")]
    public MCode UserField;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFUserFromFormField() : base()
    {
      // The hook is empty, so UserField stays null until set.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFUserFromFormField(MWFUserFromFormField toCopy) : base(toCopy)
    {
      // Rebuilt through the runtime type, keeping any MCode subclass; null stays null.
      UserField = toCopy.UserField != null ? (MCode)Activator.CreateInstance(toCopy.UserField.GetType(), toCopy.UserField) : null;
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
