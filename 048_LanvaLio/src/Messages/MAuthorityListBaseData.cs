using System;
using System.Linq;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAuthorityListBaseData

	/// <summary>
	/// Base of the authority list data messages. The copy constructor builds new lists and clones
	/// the label and description objects inside, so editing a copy leaves the source alone.
	/// </summary>
	[System.Serializable]
	public class MAuthorityListBaseData : IMessage {

		public MAuthorityListBaseData() {

			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Throws if any of the source lists is null, because neither the List constructor nor
		/// Select accepts null.
		/// </summary>
		public MAuthorityListBaseData(MAuthorityListBaseData toCopy) {
			
			Autoid = toCopy.Autoid;
			Languages = new System.Collections.Generic.List< ELanguage >(toCopy.Languages);
			Labels = toCopy.Labels.Select(l => (MLocalizedLabel)Activator.CreateInstance(l.GetType(), l)).ToList();
			Descriptions = toCopy.Descriptions.Select(d => (MLocalizedDescription)Activator.CreateInstance(d.GetType(), d)).ToList();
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
