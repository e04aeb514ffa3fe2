/*
 * Bundles an expression, wrapped as MString, with an index model field info.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectExpressionEvaluationData	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Expression property ------------------------------------------------------------

		[JsonProperty(PropertyName = "expression")]
		public MString Expression { get; set; }
	
		#endregion
	
		#region FieldInfo property -------------------------------------------------------------

		[JsonProperty(PropertyName = "fieldInfo")]
		public MIndexModelFieldInfo FieldInfo { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectExpressionEvaluationData() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Both members are cloned through their runtime types, so the copy and the source can be
		/// edited separately at this level. A null member stays null rather than becoming an empty
		/// object.
		/// </summary>
		public MDCObjectExpressionEvaluationData( MDCObjectExpressionEvaluationData toCopy ) 
		{
			Expression = toCopy.Expression != null ? ( MString )Activator.CreateInstance( toCopy.Expression.GetType(), new object[] { toCopy.Expression } ) : null;
			FieldInfo = toCopy.FieldInfo != null ? ( MIndexModelFieldInfo )Activator.CreateInstance( toCopy.FieldInfo.GetType(), new object[] { toCopy.FieldInfo } ) : null;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
