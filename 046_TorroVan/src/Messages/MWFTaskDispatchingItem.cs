using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Item of a dispatch list: an object and the user it is dispatched to
  ///  </summary>
  [Serializable]
  public class MWFTaskDispatchingItem : IMessage
  {
    /// <summary>
    /// Dispatched object code
    /// </summary>
    [JsonProperty(PropertyName = "objectCode")]
    public MCode ObjectCode;
    /// <summary>
    /// Target user to dispath the object
    /// </summary>
    [JsonProperty(PropertyName = "userCode")]
    public MCode UserCode;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskDispatchingItem() : base()
    {
      // Nothing is set here, so both codes start null until assigned.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskDispatchingItem(MWFTaskDispatchingItem toCopy)
    {
      // Rebuilt through the runtime type, keeping any MCode subclass; null stays null, so a copy
      // never shares its codes with the source.
      ObjectCode = toCopy.ObjectCode != null ? (MCode)Activator.CreateInstance(toCopy.ObjectCode.GetType(), toCopy.ObjectCode) : null;
      UserCode = toCopy.UserCode != null ? (MCode)Activator.CreateInstance(toCopy.UserCode.GetType(), toCopy.UserCode) : null;
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public virtual void Initialize()
    {
      // With no base message class to reset, this only runs the empty field hook.
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
