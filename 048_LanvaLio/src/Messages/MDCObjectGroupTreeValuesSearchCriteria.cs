/*
 * Combines unified search criteria with a set of grouping field codes, held as one MCodeList
 * object under the key groupingFields. The single-field variant holds one MCode instead.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectGroupTreeValuesSearchCriteria	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region SearchCriteria property --------------------------------------------------------

		[JsonProperty(PropertyName = "searchCriteria")]
		public MDCObjectUnifiedSearchCriteria SearchCriteria { get; set; }
	
		#endregion
	
		#region GroupingFields property --------------------------------------------------------

		[JsonProperty(PropertyName = "groupingFields")]
		public MCodeList GroupingFields { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectGroupTreeValuesSearchCriteria() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Both members are recreated from their runtime types, so the MCodeList is copied by its
		/// own constructor rather than shared with the source.
		/// </summary>
		public MDCObjectGroupTreeValuesSearchCriteria( MDCObjectGroupTreeValuesSearchCriteria toCopy ) 
		{
			SearchCriteria = toCopy.SearchCriteria != null ? ( MDCObjectUnifiedSearchCriteria )Activator.CreateInstance( toCopy.SearchCriteria.GetType(), new object[] { toCopy.SearchCriteria } ) : null;
			GroupingFields = toCopy.GroupingFields != null ? ( MCodeList )Activator.CreateInstance( toCopy.GroupingFields.GetType(), new object[] { toCopy.GroupingFields } ) : null;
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
