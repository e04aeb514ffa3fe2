using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message defines the search criteria for authority list entries
	/// </summary>
	[Serializable]
	public class MIndexCardAuthorityListEntrySearchCriteria : IMessage
	{

		/// <summary>
		/// authList
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="authList")]
		public MCode	AuthList;

		/// <summary>
		/// entry
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="entry")]
		public MCode	Entry;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MIndexCardAuthorityListEntrySearchCriteria() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MIndexCardAuthorityListEntrySearchCriteria Copy Constructor, make a copy of another MIndexCardAuthorityListEntrySearchCriteria object
		/// </summary>
		public MIndexCardAuthorityListEntrySearchCriteria(MIndexCardAuthorityListEntrySearchCriteria toCopy ):
				base()
		{
			// Both codes are copied by runtime type, so a change to the copy leaves the original
			// alone; a null code stays null.
			AuthList = toCopy.AuthList ==null ? null : (MCode) Activator.CreateInstance(toCopy.AuthList.GetType(), new object[]{toCopy.AuthList });
			Entry = toCopy.Entry ==null ? null : (MCode) Activator.CreateInstance(toCopy.Entry.GetType(), new object[]{toCopy.Entry });
		}

		/// <summary>
		/// Has no defaults to reset; both codes keep their values.
		/// </summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			return;
		}

	}
}
