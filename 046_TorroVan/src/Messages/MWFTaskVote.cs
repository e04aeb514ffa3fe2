using TorroVan.LowLevel;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
  /// <summary>
  /// Voting task that collects one answer per operator.
  /// </summary>
  [Serializable]
  public class MWFTaskVote : MWFTask
  {
    /// <summary>
    /// List of answers of operator that voted
    /// </summary>
    [JsonProperty(PropertyName = "answers")]
    public IList<MWFTaskVoteOperatorAnswer> Answers = new List<MWFTaskVoteOperatorAnswer>();

    /// <summary>
    /// Initialize the new instance of the object (constructor opened for usage)
    /// </summary>
    public MWFTaskVote() : base()
    {
      // The hook is empty, so Answers starts as an empty list.
      InitializeSpecificFields();
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    public MWFTaskVote(MWFTaskVote toCopy) : base(toCopy)
    {
      // A new list holding the same answer instances as the source.
      Answers = new List<MWFTaskVoteOperatorAnswer>(toCopy.Answers);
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
