using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListBaseData

	/// <summary>
	/// Base of the authority list data messages. The copy constructor builds new lists, so adding
	/// or removing items on a copy leaves the source alone, but the label and description objects
	/// inside are shared.
	/// </summary>
	[System.Serializable]
	public class MAuthorityListBaseData : IMessage {

		public MAuthorityListBaseData() {

			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Throws if any of the source lists is null, because the List constructor does not accept
		/// null.
		/// </summary>
		public MAuthorityListBaseData(MAuthorityListBaseData toCopy) {
			
			Autoid = toCopy.Autoid;
			Languages = new System.Collections.Generic.List< ELanguage >(toCopy.Languages);
			Labels = new System.Collections.Generic.List< MLocalizedLabel >(toCopy.Labels);
			Descriptions = new System.Collections.Generic.List< MLocalizedDescription >(toCopy.Descriptions);
		}
		
		[JsonProperty(PropertyName = "autoid")]
		public bool Autoid { get; set; }

		[JsonProperty(PropertyName = "languages")]
		public System.Collections.Generic.IList< ELanguage > Languages { get; set; } = new System.Collections.Generic.List< ELanguage >();

		[JsonProperty(PropertyName = "labels")]
		public System.Collections.Generic.IList< MLocalizedLabel > Labels { get; set; } = new System.Collections.Generic.List< MLocalizedLabel >();

		[JsonProperty(PropertyName = "descriptions")]
		public System.Collections.Generic.IList< MLocalizedDescription > Descriptions { get; set; } = new System.Collections.Generic.List< MLocalizedDescription >();
		
		/// <summary>
		/// Derived classes override this and call the base first, so the fields are set up from the
		/// root class down.
		/// </summary>
		public virtual void Initialize() {
			
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAuthorityListBaseData
}
