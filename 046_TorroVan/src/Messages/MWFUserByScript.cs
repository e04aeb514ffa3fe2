using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// [WARNING] Only for Object Workflows. Designate the user of the graph process by executing a JavaScript application script
  /// </summary>
  [Serializable]
  public class MWFUserByScript : MWFUser
  {
    /// <summary>
    /// JavaScript application script to execute to get the user (for WFE.ExecuteScriptOnCurrentDBTransaction queries)
    /// </summary>
    [JsonProperty(PropertyName = "script")]
    public string Script;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFUserByScript() : base()
    {
      // The hook is empty, so Script starts null.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFUserByScript(MWFUserByScript toCopy) : base(toCopy)
    {
      // A string, so copying the reference is enough.
      Script = toCopy.Script;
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
