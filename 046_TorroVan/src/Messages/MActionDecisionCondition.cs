/*
 * Holds one condition of a decision step: an evaluation expression string and the decision string
 * tied to it. It implements IMessage directly instead of deriving from MAction, so its
 * constructors chain only to object and its Initialize is declared virtual rather than override.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionDecisionCondition : IMessage {

    [JsonProperty(PropertyName = "evaluationExpression")]
    public string EvaluationExpression;
    [JsonProperty(PropertyName = "decision")]
    public string Decision;


    // Default constructor
    public MActionDecisionCondition() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionDecisionCondition(MActionDecisionCondition toCopy) : base() {
      // Both fields are strings, so plain assignment already gives an independent copy.
      EvaluationExpression = toCopy.EvaluationExpression;
      Decision = toCopy.Decision;
    }

    /// <summary>
    /// There is no base Initialize to call; virtual lets a subclass extend the reset.
    /// </summary>
    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
    }
  }
}
