using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
  /// <summary>
  /// Base class for all actions. It provides the properties and operations common to all actions.
  /// </summary>
  [Serializable]
  [JsonConverter(typeof(JsonSubtypes), "sdstype")]
  public abstract class MAction : IMessage
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MAction()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MAction"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MAction(MAction toCopy)
    {
      // Create full copy here
      // Primitive
      this.ExecutionConditionExpression = toCopy.ExecutionConditionExpression;
      // Primitive
      this.Order = toCopy.Order;
      // Primitive
      this.Type = toCopy.Type;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Used to determine concrete class type and serialization.
    /// </summary>
    [JsonProperty(PropertyName = "sdstype")]
    public string SdsType
    {
      // Always the runtime class name, such as "MActionCreateObject". JsonSubtypes reads this
      // "sdstype" value to choose the concrete class when deserializing, so renaming a subclass
      // changes the wire value. There is no setter; the value comes only from the type.
      get { return this.GetType().Name; }
    }

    /// <summary>
    /// Expression that must evaluate to true to perform this action.
    /// </summary>
    [JsonProperty(PropertyName = "executionConditionExpression")]
    public string ExecutionConditionExpression;

    /// <summary>
    /// An order to determine when this action executes relative to other actions.
    /// </summary>
    [JsonProperty(PropertyName = "order")]
    public int? Order;

    /// <summary>
    /// Type defines the type of the action.
    /// </summary>
    [JsonProperty(PropertyName = "type")]
    public string Type;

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
    /// Empty. Subclasses call their own private initializer after this one, so a subclass default
    /// overrides any default set here.
    /// </summary>
    private void InitializeSpecificFields() { }

    #endregion
  }
}
