/*
 * Pairs unified search criteria with a single grouping field code for JSON exchange. The copy
 * constructor rebuilds each part that is not null through its runtime type and leaves null parts
 * null. A null toCopy throws NullReferenceException at the first read.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectGroupValuesSearchCriteria : IMessage
	{
		[JsonProperty(PropertyName = "searchCriteria")]
		public MDCObjectUnifiedSearchCriteria SearchCriteria;
		
		[JsonProperty(PropertyName = "groupingField")]
		public MCode GroupingField;
		
		public MDCObjectGroupValuesSearchCriteria()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectGroupValuesSearchCriteria(MDCObjectGroupValuesSearchCriteria toCopy) : base()
		{
			SearchCriteria = toCopy.SearchCriteria != null ? (MDCObjectUnifiedSearchCriteria) Activator.CreateInstance(toCopy.SearchCriteria.GetType(), toCopy.SearchCriteria) : null;
			GroupingField = toCopy.GroupingField != null ? (MCode) Activator.CreateInstance(toCopy.GroupingField.GetType(), toCopy.GroupingField) : null;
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
