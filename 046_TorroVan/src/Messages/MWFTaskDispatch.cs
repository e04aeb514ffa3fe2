using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task for objects dispatch
  /// </summary>
  [Serializable]
  public class MWFTaskDispatch : MWFTask
  {
    /// <summary>
    /// All items of the dispatch list
    /// </summary>
    [JsonProperty(PropertyName = "dispatchings")]
    public IList<MWFTaskDispatchingItem> Dispatchings = new List<MWFTaskDispatchingItem>();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskDispatch() : base()
    {
      // The hook is empty, so a new dispatch task starts with an empty Dispatchings list.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskDispatch(MWFTaskDispatch toCopy) : base(toCopy)
    {
      // A new list holding the same item instances, so editing an item also changes the source
      // task.
      Dispatchings = new List<MWFTaskDispatchingItem>(toCopy.Dispatchings);
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
