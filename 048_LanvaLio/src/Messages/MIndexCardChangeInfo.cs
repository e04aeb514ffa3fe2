/*
 * Records the changes made to an index card as three lists of log entries: groups created, updated
 * and deleted. Each list starts empty rather than null, so callers can add to it straight away.
 * Initialize and the default constructor set nothing else. The copy constructor makes new lists,
 * so adding or removing entries on the copy leaves the source's lists alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Information updated in a card
	/// </summary>
	[Serializable]
	public class MIndexCardChangeInfo : IMessage
	{
		/// <summary>
		/// Groups created
		/// </summary>
		[JsonProperty(PropertyName = "createdGroups")]
		public IList<MIndexCardCreatedGroupLogInfo> CreatedGroups { get; set; } = new List<MIndexCardCreatedGroupLogInfo>();
		
		/// <summary>
		/// Groups modified
		/// </summary>
		[JsonProperty(PropertyName = "updatedGroups")]
		public IList<MIndexCardUpdatedGroupLogInfo> UpdatedGroups { get; set; } = new List<MIndexCardUpdatedGroupLogInfo>();
		
		/// <summary>
		/// Groups deleted
		/// </summary>
		[JsonProperty(PropertyName = "deletedGroups")]
		public IList<MIndexCardDeletedGroupLogInfo> DeletedGroups { get; set; } = new List<MIndexCardDeletedGroupLogInfo>();
#region Constructors

		public MIndexCardChangeInfo() : base()
		{
			InitializeSpecificFields();
		}

		public MIndexCardChangeInfo(MIndexCardChangeInfo toCopy)
		{
			// Only the lists are new; they hold the same entry objects as the source, so changing
			// an entry through the copy changes it in the source too.
			CreatedGroups = new List<MIndexCardCreatedGroupLogInfo>(toCopy.CreatedGroups);
			UpdatedGroups = new List<MIndexCardUpdatedGroupLogInfo>(toCopy.UpdatedGroups);
			DeletedGroups = new List<MIndexCardDeletedGroupLogInfo>(toCopy.DeletedGroups);
		}

#endregion

#region Public Methods

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
