/*
 * Search criteria for entries of an authority list: the coded list and the coded entry, each
 * serialised under the name in its attribute. Neither has a default; the copy constructor builds
 * new code objects so the copy shares neither with the source.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Search criteria for authority list entries
	/// </summary>
	[Serializable]
	public class MIndexCardAuthorityListEntrySearchCriteria : IMessage
	{
#region Constructors

		public MIndexCardAuthorityListEntrySearchCriteria() : base()
		{
			InitializeSpecificFields();
		}

		public MIndexCardAuthorityListEntrySearchCriteria(MIndexCardAuthorityListEntrySearchCriteria toCopy)
		{
			// Each code is created through its runtime type's copy constructor, keeping any
			// subclass; a null code stays null.
			AuthList = toCopy.AuthList == null ? null : (MCode) Activator.CreateInstance(toCopy.AuthList.GetType(), toCopy.AuthList);
			Entry = toCopy.Entry == null ? null : (MCode) Activator.CreateInstance(toCopy.Entry.GetType(), toCopy.Entry);
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "authList")]
		public MCode AuthList { get; set; }
		
		[JsonProperty(PropertyName = "entry")]
		public MCode Entry { get; set; }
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
