using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
  /// <summary>
  /// Summary of MActionAssignment.
  /// </summary>
  [Serializable]
  public class MActionAssignment : IMessage
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionAssignment()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionAssignment"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionAssignment(MActionAssignment toCopy)
    {
      // Create full copy here
      // Primitive
      this.VariableName = toCopy.VariableName;
      // Primitive
      this.ValueExpression = toCopy.ValueExpression;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Name of the variable that this value should be assigned to.
    /// </summary>
    [JsonProperty(PropertyName = "variableName")]
    public string VariableName;

    /// <summary>
    /// Expression that describes the assignment of the variable.
    /// </summary>
    [JsonProperty(PropertyName = "valueExpression")]
    public string ValueExpression;

    #endregion

    #region Generic Object Methods

    /// <summary>
    /// This function initializes all members.
    /// </summary>
    public virtual void Initialize()
    {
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
