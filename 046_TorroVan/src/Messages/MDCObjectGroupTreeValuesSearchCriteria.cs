/*
 * Pairs unified search criteria with grouping field codes held in an MCodeList, for JSON exchange.
 * GroupingFields is a single object rather than an IList, so the copy constructor rebuilds it
 * through its runtime type's one-argument constructor instead of building a new List.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectGroupTreeValuesSearchCriteria : IMessage
	{
		[JsonProperty(PropertyName = "searchCriteria")]
		public MDCObjectUnifiedSearchCriteria SearchCriteria;
		
		[JsonProperty(PropertyName = "groupingFields")]
		public MCodeList GroupingFields;
		
		public MDCObjectGroupTreeValuesSearchCriteria()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectGroupTreeValuesSearchCriteria(MDCObjectGroupTreeValuesSearchCriteria toCopy) : base()
		{
			SearchCriteria = toCopy.SearchCriteria != null ? (MDCObjectUnifiedSearchCriteria) Activator.CreateInstance(toCopy.SearchCriteria.GetType(), toCopy.SearchCriteria) : null;
			GroupingFields = toCopy.GroupingFields != null ? (MCodeList) Activator.CreateInstance(toCopy.GroupingFields.GetType(), toCopy.GroupingFields) : null;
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
