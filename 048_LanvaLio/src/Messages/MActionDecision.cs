/*
 * Holds a list of conditions, a decision type, a default decision and a result variable name as a
 * JSON-serializable step. MActionCreateTask embeds one and clones it through this class's copy
 * constructor.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionDecision : MAction
	{
		public MActionDecision()
		{
			InitializeSpecificFields();
		}

		public MActionDecision(MActionDecision toCopy)
			: base(toCopy)
		{
			// The new list holds the same MActionDecisionCondition objects as the source, so
			// editing a condition's properties shows in both copies. A null source list throws.
			Conditions = new List<MActionDecisionCondition>(toCopy.Conditions);
			ResultVariableName = toCopy.ResultVariableName;
            DecisionType = toCopy.DecisionType;
            DefaultDecision = toCopy.DefaultDecision;
        }

		[JsonProperty(PropertyName = "conditions")]
		public IList<MActionDecisionCondition> Conditions { get; set; } = new List<MActionDecisionCondition>();
		
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName { get; set; }
		
		[JsonProperty(PropertyName = "decisionType")]
		public string DecisionType { get; set; }
		
		[JsonProperty(PropertyName = "defaultDecision")]
		public string DefaultDecision { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
