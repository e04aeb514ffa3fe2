/*
 * Holds notification search results as a list of MNotificationInfo items, on top of whatever
 * MSearchResultsBase carries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MNotificationInfoSearchResults
	/// </summary>
    [Serializable]
    public class MNotificationInfoSearchResults: MSearchResultsBase
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MNotificationInfoSearchResults() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MNotificationInfoSearchResults(MNotificationInfoSearchResults toCopy) : base(toCopy)
		{
			// The list is new, but the MNotificationInfo items are the source's own objects. A
			// null Results on the source makes the List constructor throw. Initialize does not
			// reset Results.
			Results = new List<MNotificationInfo>(toCopy.Results);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// results List
		/// </summary>
		[JsonProperty(PropertyName = "results")]
		public IList<MNotificationInfo> Results { get; set; } = new List<MNotificationInfo>();
		#endregion Properties
	}
}
