#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Search criteria for transfer in LTA.
	/// </summary>
	[Serializable()]
	public class MLTATransferSearchCriteria : IMessage
	{
		/// <summary>
		/// Transfer identifier of the LTA.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "transfer")]
		public MLTATransferID Transfer;

		/// <summary>
		/// Root LTA identifier of the transfer.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "rootLTAId")]
		public MLTAID RootLTAId;

		/// <summary>
		/// Starting date interval.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "minDate")]
		public DateTime? MinDate;

		/// <summary>
		/// Ending date interval.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "maxDate")]
		public DateTime? MaxDate;

		/// <summary>
		/// Paging informations for the search.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "paging")]
		public MSearchPaging Paging;

		/// <summary>
		/// Sorting information for the search.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "sorting")]
		public MSearchSorting Sorting;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferSearchCriteria"/> class.
		/// </summary>
		public MLTATransferSearchCriteria()
		{
			// Every criterion starts null, so a new instance filters nothing, and Paging and
			// Sorting are unset.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTATransferSearchCriteria"/> class.
		/// </summary>
		public MLTATransferSearchCriteria(MLTATransferSearchCriteria toCopy)
		{
			// Each id is copied through its runtime type's copy constructor, so the copy shares no
			// id object with the source.
			this.Transfer = toCopy.Transfer != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Transfer.GetType(), new object[]{toCopy.Transfer}) : null;
			this.RootLTAId = toCopy.RootLTAId != null ? (MLTAID)Activator.CreateInstance(toCopy.RootLTAId.GetType(), new object[]{toCopy.RootLTAId}) : null;
			// Each date bound is copied on its own; nothing here checks that MinDate comes before
			// MaxDate.
			this.MinDate = toCopy.MinDate;
			this.MaxDate = toCopy.MaxDate;
			// Paging and Sorting are copied through their runtime type's copy constructors, so
			// changing the copy's page leaves the source untouched.
			this.Paging = toCopy.Paging != null ? (MSearchPaging)Activator.CreateInstance(toCopy.Paging.GetType(), new object[]{toCopy.Paging}) : null;
			this.Sorting = toCopy.Sorting != null ? (MSearchSorting)Activator.CreateInstance(toCopy.Sorting.GetType(), new object[]{toCopy.Sorting}) : null;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
