/*
 * Editable content of an authority list entry: localized labels and descriptions, plus the codes
 * of users and user groups to notify. Its create and info subclasses add a code and then a state
 * on top.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListEntryData

	[System.Serializable]
	public class MAuthorityListEntryData : IMessage {

		public MAuthorityListEntryData() {

			InitializeSpecificFields();
		}
		
		public MAuthorityListEntryData(MAuthorityListEntryData toCopy) {
			
			// Each of the four lists is copied into a new list, so adding or removing items in the
			// copy leaves the source lists unchanged. A null list in the source throws
			// ArgumentNullException.
			Labels = new System.Collections.Generic.List< MLocalizedDescription >(toCopy.Labels);
			Descriptions = new System.Collections.Generic.List< MLocalizedDescription >(toCopy.Descriptions);
			UsersToNotify = new System.Collections.Generic.List< MCode >(toCopy.UsersToNotify);
			UsergroupsToNotify = new System.Collections.Generic.List< MCode >(toCopy.UsergroupsToNotify);
		}
		
		[JsonProperty(PropertyName = "labels")]
		public System.Collections.Generic.IList< MLocalizedDescription > Labels { get; set; } = new System.Collections.Generic.List< MLocalizedDescription >();

		[JsonProperty(PropertyName = "descriptions")]
		public System.Collections.Generic.IList< MLocalizedDescription > Descriptions { get; set; } = new System.Collections.Generic.List< MLocalizedDescription >();

		/// <summary>
		/// The JSON key is fixed by the attribute, so renaming the property does not change the
		/// serialized name.
		/// </summary>
		[JsonProperty(PropertyName = "usersToNotify")]
		public System.Collections.Generic.IList< MCode > UsersToNotify { get; set; } = new System.Collections.Generic.List< MCode >();

		[JsonProperty(PropertyName = "usergroupsToNotify")]
		public System.Collections.Generic.IList< MCode > UsergroupsToNotify { get; set; } = new System.Collections.Generic.List< MCode >();
		
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListEntryData
}
