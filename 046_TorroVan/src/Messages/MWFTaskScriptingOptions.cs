using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Scripting options for an MIM task execution
  /// </summary>
  [Serializable]
  public class MWFTaskScriptingOptions : IMessage
  {
    /// <summary>
    /// Relative path to the script directory.
    /// </summary>
    [JsonProperty(PropertyName = "relativeScriptPath")]
    public string RelativeScriptPath;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called before the save transaction
    /// </summary>
    [JsonProperty(PropertyName = "beforeCreate")]
    public bool BeforeCreate;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called after all the save transactions
    /// </summary>
    [JsonProperty(PropertyName = "afterCreate")]
    public bool AfterCreate;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called before the reserve transaction
    /// </summary>
    [JsonProperty(PropertyName = "beforeReserve")]
    public bool BeforeReserve;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called after all the reserve transactions
    /// </summary>
    [JsonProperty(PropertyName = "afterReserve")]
    public bool AfterReserve;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called before the unreserve transaction
    /// </summary>
    [JsonProperty(PropertyName = "beforeUnreserve")]
    public bool BeforeUnreserve;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called after all the unreserve transactions
    /// </summary>
    [JsonProperty(PropertyName = "afterUnreserve")]
    public bool AfterUnreserve;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called before the reassign transaction
    /// </summary>
    [JsonProperty(PropertyName = "beforeReassign")]
    public bool BeforeReassign;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called after all the reassign transactions
    /// </summary>
    [JsonProperty(PropertyName = "afterReassign")]
    public bool AfterReassign;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called before the finish (completion) transaction
    /// </summary>
    [JsonProperty(PropertyName = "beforeFinish")]
    public bool BeforeFinish;
    /// <summary>
    /// Defines if the WFE.TaskExecuteScript is called after all the finish (completion) transactions
    /// </summary>
    [JsonProperty(PropertyName = "afterFinish")]
    public bool AfterFinish;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskScriptingOptions() : base()
    {
      // Every hook flag starts false, so no script is called at any of the transactions until a
      // flag is set; the path starts null.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskScriptingOptions(MWFTaskScriptingOptions toCopy)
    {
      // All fields are a string or bools, so this copy shares no mutable state with the source.
      RelativeScriptPath = toCopy.RelativeScriptPath;
      BeforeCreate = toCopy.BeforeCreate;
      AfterCreate = toCopy.AfterCreate;
      BeforeReserve = toCopy.BeforeReserve;
      AfterReserve = toCopy.AfterReserve;
      BeforeUnreserve = toCopy.BeforeUnreserve;
      AfterUnreserve = toCopy.AfterUnreserve;
      BeforeReassign = toCopy.BeforeReassign;
      AfterReassign = toCopy.AfterReassign;
      BeforeFinish = toCopy.BeforeFinish;
      AfterFinish = toCopy.AfterFinish;
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public virtual void Initialize()
    {
      // Calling Initialize turns every before and after flag off again but leaves
      // RelativeScriptPath as it was.
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
      // These ten flags must stay in step with the fields and the copy constructor; a new
      // transaction hook needs adding in all three places.
      BeforeCreate = false;
      AfterCreate = false;
      BeforeReserve = false;
      AfterReserve = false;
      BeforeUnreserve = false;
      AfterUnreserve = false;
      BeforeReassign = false;
      AfterReassign = false;
      BeforeFinish = false;
      AfterFinish = false;
    }
  }
}
