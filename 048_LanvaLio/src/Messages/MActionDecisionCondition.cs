/*
 * Pairs an evaluation expression with the decision string it yields, as a JSON-serializable
 * IMessage stored in MActionDecision.Conditions.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionDecisionCondition : IMessage
	{
		public MActionDecisionCondition()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Makes no base call and skips InitializeSpecificFields, since both strings come from
		/// toCopy.
		/// </summary>
		public MActionDecisionCondition(MActionDecisionCondition toCopy)
		{
			EvaluationExpression = toCopy.EvaluationExpression;
			Decision = toCopy.Decision;
		}

		[JsonProperty(PropertyName = "evaluationExpression")]
		public string EvaluationExpression { get; set; }
		
		[JsonProperty(PropertyName = "decision")]
		public string Decision { get; set; }

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
