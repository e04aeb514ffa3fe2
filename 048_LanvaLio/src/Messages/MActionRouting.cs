/*
 * Holds a list of routing conditions and an optional else branch as a JSON-serializable step. The
 * copy constructor rebuilds both, in list order, so the copy owns new condition objects.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvaLio.Messages
{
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
			// Each condition is cloned through its runtime type, as ElseStatement is; a null
			// Conditions list throws.
			Conditions = toCopy.Conditions.Select(c => (MWFRoutingCondition)Activator.CreateInstance(c.GetType(), c)).ToList();
			// A missing else branch is copied as null. A present one needs a constructor on its
			// runtime type that takes the instance, or Activator throws.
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
