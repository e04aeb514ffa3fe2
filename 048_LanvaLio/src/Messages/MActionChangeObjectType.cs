using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
  /// <summary>
  /// Summary of MActionChangeObjectType.
  /// </summary>
  [Serializable]
  public class MActionChangeObjectType : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionChangeObjectType()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionChangeObjectType"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionChangeObjectType(MActionChangeObjectType toCopy) : base(toCopy)
    {
      // Create full copy here
      // Primitive
      this.Objectexpression = toCopy.Objectexpression;
      // Primitive
      this.Objecttypeexpression = toCopy.Objecttypeexpression;
      // Primitive
      this.Parentexpression = toCopy.Parentexpression;
    }

    #endregion

    #region Properties

    /// <summary>
    /// BSH expression with a string including xsns and Object.code that should be modified
    /// </summary>
    [JsonProperty(PropertyName = "objectexpression")]
    public string Objectexpression
    {
      // The field names keep their lowercase JSON spelling, for example "objectexpression". They
      // must match the server's names exactly.
      get;
      set;
    }

    /// <summary>
    /// BSH Expression with a string of the new Code of the object type
    /// </summary>
    [JsonProperty(PropertyName = "objecttypeexpression")]
    public string Objecttypeexpression
    {
      // The new object type code, given as an expression string and not as an MCode.
      get;
      set;
    }

    /// <summary>
    /// BSH Expression with a string of the new Parent of the object
    /// </summary>
    [JsonProperty(PropertyName = "parentexpression")]
    public string Parentexpression
    {
      // The new parent, also given as an expression string.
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
    /// All three expressions start as null.
    /// </summary>
    private void InitializeSpecificFields()
    {

    }

    #endregion
  }
}
