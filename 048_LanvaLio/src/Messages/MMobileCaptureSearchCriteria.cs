/*
 * Base search filter for the mobile capture criteria classes in this document, holding an optional
 * id, a list of state strings and paging values. Both the constructor and Initialize set page 1
 * with 20 results per page, and the derived criteria classes shown here inherit that default.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureSearchCriteria
	/// </summary>
    [Serializable]
    public class MMobileCaptureSearchCriteria: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureSearchCriteria() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureSearchCriteria(MMobileCaptureSearchCriteria toCopy)
		{
			Id = toCopy.Id;
			// This creates a new list, so changing States on the copy does not change the source.
			// A null States on the source makes the List constructor throw.
			States = new List<string>(toCopy.States);
			PageNumber = toCopy.PageNumber;
			PageSize = toCopy.PageSize;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// states List
		/// </summary>
		[JsonProperty(PropertyName = "states")]
		public IList<string> States { get; set; } = new List<string>();

		/// <summary>
		/// pageNumber
		/// </summary>
		[JsonProperty(PropertyName = "pageNumber")]
		public int? PageNumber { get; set; }

		/// <summary>
		/// pageSize
		/// </summary>
		[JsonProperty(PropertyName = "pageSize")]
		public int? PageSize { get; set; }
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// The copy constructor skips this method, so a copied instance keeps the source's
			// paging rather than 1 and 20.
			PageNumber = 1;
			PageSize = 20;
		}

		#endregion Initialize
	}
}
