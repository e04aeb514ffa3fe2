using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message for ActionCreateEnvelope
	/// </summary>
	[Serializable]
  public class MActionCreateEnvelope : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionCreateEnvelope()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionCreateEnvelope"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionCreateEnvelope(MActionCreateEnvelope toCopy) : base(toCopy)
    {
      // Create full copy here
      // Container
      this.DocumentCreateAction = ((toCopy.DocumentCreateAction != null) ? (MActionCreateObject)Activator.CreateInstance(toCopy.DocumentCreateAction.GetType(), toCopy.DocumentCreateAction) : null);
      // Container
      this.EnvelopeCreateAction = ((toCopy.EnvelopeCreateAction != null) ? (MActionCreateObject)Activator.CreateInstance(toCopy.EnvelopeCreateAction.GetType(), toCopy.EnvelopeCreateAction) : null);
    }

    #endregion

    #region Properties

    /// <summary>
    /// This defines how the content is created. This is a normal create document action.
    /// </summary>
    [JsonProperty(PropertyName = "documentCreateAction")]
    public MActionCreateObject DocumentCreateAction
    {
      // A full MActionCreateObject, copied by its runtime type, so any defaults it has (such as
      // LastChildOf) also apply here.
      get;
      set;
    }

    /// <summary>
    /// This defines how the envelope is created. This is a create document action.
    /// </summary>
    [JsonProperty(PropertyName = "envelopeCreateAction")]
    public MActionCreateObject EnvelopeCreateAction
    {
      // Null means no envelope action is defined. The copy keeps null as null.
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
    /// Both nested actions start as null.
    /// </summary>
    private void InitializeSpecificFields()
    {

    }

    #endregion
  }
}
