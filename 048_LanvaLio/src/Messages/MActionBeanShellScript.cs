using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
  /// <summary>
  /// Summary of MActionBeanShellScript.
  /// </summary>
  [Serializable]
  public class MActionBeanShellScript : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionBeanShellScript()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionBeanShellScript"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionBeanShellScript(MActionBeanShellScript toCopy) : base(toCopy)
    {
      // Create full copy here
      // Primitive
      this.ScriptFile = toCopy.ScriptFile;
      // Primitive
      this.ResultVariableName = toCopy.ResultVariableName;
    }

    #endregion

    #region Properties

    /// <summary>
    /// File name of the BeanShell script to execute.
    /// </summary>
    [JsonProperty(PropertyName = "scriptFile")]
    public string ScriptFile
    {
      // A file name only. Nothing here validates or resolves it.
      get;
      set;
    }

    /// <summary>
    /// Name of the variable set the return value of the execution will be assigned to.
    /// </summary>
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName
    {
      // Optional. If null, the script's return value is presumably not stored.
      get;
      set;
    }

    #endregion

    #region Generic Object Methods

    /// <summary>
    /// This function initializes all members.
    /// </summary>
    public override void Initialize()
    {
      // Initialize base members
      base.Initialize();

      // Initialize members
      this.InitializeSpecificFields();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Both strings start as null.
    /// </summary>
    private void InitializeSpecificFields()
    {

    }

    #endregion
  }
}
