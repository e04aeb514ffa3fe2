/*
 * Pairs an expression string with index-model field info for JSON exchange. The copy constructor
 * rebuilds each part that is not null by passing the original to its runtime type's one-argument
 * constructor, and it leaves null parts null.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectExpressionEvaluationData : IMessage
	{
		[JsonProperty(PropertyName = "expression")]
		public MString Expression;
		
		[JsonProperty(PropertyName = "fieldInfo")]
		public MIndexModelFieldInfo FieldInfo;
		
		public MDCObjectExpressionEvaluationData()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectExpressionEvaluationData(MDCObjectExpressionEvaluationData toCopy) : base()
		{
			Expression = toCopy.Expression != null ? (MString) Activator.CreateInstance(toCopy.Expression.GetType(), toCopy.Expression) : null;
			FieldInfo = toCopy.FieldInfo != null ? (MIndexModelFieldInfo) Activator.CreateInstance(toCopy.FieldInfo.GetType(), toCopy.FieldInfo) : null;
		}
		
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
