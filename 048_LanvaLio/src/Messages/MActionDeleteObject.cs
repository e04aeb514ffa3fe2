/*
 * Describes a deletion step as a JSON-serializable message: the expression naming the object, the
 * kind of deletion and a reason string.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionDeleteObject : MAction
	{
		public MActionDeleteObject()
		{
			InitializeSpecificFields();
		}

		public MActionDeleteObject(MActionDeleteObject toCopy)
			: base(toCopy)
		{
			ObjectExpression = toCopy.ObjectExpression;
			DeletionType = toCopy.DeletionType;
			Reason = toCopy.Reason;
		}

		[JsonProperty(PropertyName = "objectExpression")]
		public string ObjectExpression { get; set; }
		
		[JsonProperty(PropertyName = "deletionType")]
		public Enums.EActionDeleteObjectDeletionType DeletionType { get; set; }
		
		[JsonProperty(PropertyName = "reason")]
		public string Reason { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Both the parameterless constructor and Initialize land here, so a fresh or reset
			// instance defaults to logical deletion. The copy constructor keeps the source's type
			// instead.
			DeletionType = Enums.EActionDeleteObjectDeletionType.LogicalDelete;
		}
	}
}
