using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message for ActionCreateLink
	/// </summary>
	[Serializable]
  public class MActionCreateLink : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionCreateLink()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionCreateLink"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionCreateLink(MActionCreateLink toCopy) : base(toCopy)
    {
      // Create full copy here
      // Container
      this.LinkCategory = ((toCopy.LinkCategory != null) ? (MActionDecision)Activator.CreateInstance(toCopy.LinkCategory.GetType(), toCopy.LinkCategory) : null);
      // Primitive
      this.SourceObjectExpression = toCopy.SourceObjectExpression;
      // Primitive
      this.TargetObjectExpression = toCopy.TargetObjectExpression;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Defines which category the created link has.
    /// </summary>
    [JsonProperty(PropertyName = "linkCategory")]
    public MActionDecision LinkCategory
    {
      // This is an MActionDecision and not an MCode, unlike LinkCategory in
      // MActionAutomaticDispatch. The copy constructor casts to MActionDecision to match.
      get;
      set;
    }

    /// <summary>
    /// Expression for the object this link starts from.
    /// </summary>
    [JsonProperty(PropertyName = "sourceObjectExpression")]
    public string SourceObjectExpression
    {
      // Evaluated on the server to find the link's source object.
      get;
      set;
    }

    /// <summary>
    /// Expression for the object this link points to.
    /// </summary>
    [JsonProperty(PropertyName = "targetObjectExpression")]
    public string TargetObjectExpression
    {
      // Evaluated on the server to find the link's target object.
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
    /// All three fields start as null.
    /// </summary>
    private void InitializeSpecificFields()
    {

    }

    #endregion
  }
}
