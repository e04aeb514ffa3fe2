using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// The creator of the execution
  /// </summary>
  [Serializable]
  public class MWFUserCreator : MWFUser
  {
    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFUserCreator() : base()
    {
      // No own fields; the type alone, written as sdstype, carries the meaning.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFUserCreator(MWFUserCreator toCopy) : base(toCopy)
    {
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      // Base reset first, then the empty hook.
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
