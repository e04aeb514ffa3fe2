using TorroVan.LowLevel;
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// One operator's vote; Answer defaults to false, so an unset answer reads the same as a no.
  /// </summary>
  [Serializable]
  public class MWFTaskVoteOperatorAnswer : IMessage
  {
    /// <summary>
    /// Code for the operator that votes
    /// </summary>
    [JsonProperty(PropertyName = "operatorCode")]
    public MCode OperatorCode;
    /// <summary>
    /// Operator answer
    /// </summary>
    [JsonProperty(PropertyName = "answer")]
    public Boolean Answer;

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskVoteOperatorAnswer() : base()
    {
      // Nothing is set, so OperatorCode is null and Answer false.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskVoteOperatorAnswer(MWFTaskVoteOperatorAnswer toCopy)
    {
      // Rebuilt through the runtime type, keeping any MCode subclass; null stays null.
      OperatorCode = toCopy.OperatorCode != null ? (MCode)Activator.CreateInstance(toCopy.OperatorCode.GetType(), toCopy.OperatorCode) : null;
      Answer = toCopy.Answer;
    }

    /// <summary>
    /// Initialize the new instance of object (re-init by value)
    /// </summary>
    public virtual void Initialize()
    {
      // Only runs the empty field hook.
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields()
    {
    }
  }
}
