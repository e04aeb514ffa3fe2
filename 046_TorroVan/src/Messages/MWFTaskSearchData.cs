using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task search data narrowed to one workflow instance, on top of the user filter of its base.
  /// </summary>
  [Serializable]
  public class MWFTaskSearchData : MWFTaskSearchBaseData
  {
    /// <summary>
    /// Workflow instance to get the tasks for
    /// </summary>
    [JsonProperty(PropertyName = "workflow")]
    public MCode Workflow;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskSearchData() : base()
    {
      // The hook is empty, so Workflow starts null.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskSearchData(MWFTaskSearchData toCopy) : base(toCopy)
    {
      // Rebuilt through the runtime type, keeping any MCode subclass; null stays null.
      Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : null;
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
