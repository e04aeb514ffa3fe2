using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Task for analyzing a decision request
  /// </summary>
  [Serializable]
  public class MWFTaskIDRAnalyze : MWFTask
  {
    /// <summary>
    /// Id of the decision.request
    /// </summary>
    [JsonProperty(PropertyName = "idrRequestId")]
    public string IdrRequestId;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskIDRAnalyze() : base()
    {
      // Nothing is set, so IdrRequestId starts null.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskIDRAnalyze(MWFTaskIDRAnalyze toCopy) : base(toCopy)
    {
      // A string is immutable, so copying the reference is enough.
      IdrRequestId = toCopy.IdrRequestId;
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
