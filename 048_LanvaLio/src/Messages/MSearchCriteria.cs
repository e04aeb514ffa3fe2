/*
 * Base of the search criteria messages. It holds id and state filters, each both as a single value
 * and as a list, plus the counting, paging and sorting settings. Counting, Paging and Sorting
 * start null, so their own defaults, such as a page size of 25, exist only once a caller creates
 * those objects. The id and state lists start empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSearchCriteria
    /// </summary>
    [Serializable]
    public class MSearchCriteria : IMessage
    {
        #region Constructors and Destructors
        public MSearchCriteria() : base()
        {
			InitializeSpecificFields();
        }

		public MSearchCriteria(MSearchCriteria toCopy) : base()
        {
			// Each single object is cloned through the constructor of its runtime type that takes
			// the source, so subclasses survive; Activator throws MissingMethodException if that
			// type has no such constructor. The lists are new but share their MCode and MState
			// elements, and a null list throws ArgumentNullException.
			Id = toCopy.Id == null ? null : (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
			Ids = new List<MCode>(toCopy.Ids);
			State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
			States = new List<MState>(toCopy.States);
			Counting = toCopy.Counting == null ? null : (MSearchCounting)Activator.CreateInstance(toCopy.Counting.GetType(), toCopy.Counting);
			Paging = toCopy.Paging == null ? null : (MSearchPaging)Activator.CreateInstance(toCopy.Paging.GetType(), toCopy.Paging);
			Sorting = toCopy.Sorting == null ? null : (MSearchSorting)Activator.CreateInstance(toCopy.Sorting.GetType(), toCopy.Sorting);
        }

		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }

		[JsonProperty(PropertyName = "ids")]
		public IList<MCode> Ids { get; set; } = new List<MCode>();

		/// <summary>
		/// State
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		[JsonProperty(PropertyName = "states")]
		public IList<MState> States { get; set; } = new List<MState>();

		/// <summary>
		/// Counting
		/// </summary>
		[JsonProperty(PropertyName = "counting")]
		public MSearchCounting Counting { get; set; }

		/// <summary>
		/// Paging
		/// </summary>
		[JsonProperty(PropertyName = "paging")]
		public MSearchPaging Paging { get; set; }

		/// <summary>
		/// Sorting
		/// </summary>
		[JsonProperty(PropertyName = "sorting")]
		public MSearchSorting Sorting { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
