/*
 * Combines unified search criteria with one grouping field code. It is the single-field
 * counterpart of the variant that takes an MCodeList.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectGroupValuesSearchCriteria	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region SearchCriteria property --------------------------------------------------------

		[JsonProperty(PropertyName = "searchCriteria")]
		public MDCObjectUnifiedSearchCriteria SearchCriteria { get; set; }
	
		#endregion
	
		#region GroupingField property ---------------------------------------------------------

		[JsonProperty(PropertyName = "groupingField")]
		public MCode GroupingField { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectGroupValuesSearchCriteria() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The search criteria and the grouping field are each cloned from their runtime types. A
		/// subclass of MDCObjectUnifiedSearchCriteria is recreated as that subclass, which needs a
		/// public constructor taking one instance, or Activator throws MissingMethodException.
		/// </summary>
		public MDCObjectGroupValuesSearchCriteria( MDCObjectGroupValuesSearchCriteria toCopy ) 
		{
			SearchCriteria = toCopy.SearchCriteria != null ? ( MDCObjectUnifiedSearchCriteria )Activator.CreateInstance( toCopy.SearchCriteria.GetType(), new object[] { toCopy.SearchCriteria } ) : null;
			GroupingField = toCopy.GroupingField != null ? ( MCode )Activator.CreateInstance( toCopy.GroupingField.GetType(), new object[] { toCopy.GroupingField } ) : null;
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
