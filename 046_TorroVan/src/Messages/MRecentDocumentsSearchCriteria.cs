/*
 * Extends the shared search criteria with a user code filter and one sort-column constant; the
 * copy constructor lets the base copy first, then clones User through its runtime type.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MRecentDocumentsSearchCriteria : MSearchCriteria
	{
		public MRecentDocumentsSearchCriteria()
		{
			InitializeSpecificFields();
		}
		public MRecentDocumentsSearchCriteria(MRecentDocumentsSearchCriteria toCopy) : base(toCopy)
		{
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		public static readonly string SORTING_SORTCOLUMN_LAST_ACCESS = "LAST_ACCESS";

		/// <summary>
		/// Holds the single sort-column string defined for this criteria type.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_LAST_ACCESS };

		[JsonProperty(PropertyName = "user")]
		public MCode User;
	}
}
