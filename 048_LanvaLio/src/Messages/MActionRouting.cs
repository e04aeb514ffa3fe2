using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Action that routes through ordered conditions, with an optional else branch.
	/// </summary>
	[Serializable]
	public class MActionRouting : MAction
	{
		public MActionRouting()
		{
			InitializeSpecificFields();
		}

		public MActionRouting(MActionRouting toCopy)
			: base(toCopy)
		{
			// Conditions are shared with the source although ElseStatement is cloned; a null
			// Conditions list throws.
			Conditions = new List<MWFRoutingCondition>(toCopy.Conditions);
			ElseStatement = toCopy.ElseStatement != null ? System.Activator.CreateInstance(toCopy.ElseStatement.GetType(), new Object[] { toCopy.ElseStatement }) as MWFRoutingElseCondition : null;
		}

		[JsonProperty(PropertyName = "conditions")]
		public IList<MWFRoutingCondition> Conditions { get; set; } = new List<MWFRoutingCondition>();
		
		[JsonProperty(PropertyName = "elseStatement")]
		public MWFRoutingElseCondition ElseStatement { get; set; }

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
