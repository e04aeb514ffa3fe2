#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using TorroVan.LowLevel;

	/// <summary>
	/// Localized group on RDM-LTAs.
	/// </summary>
	[Serializable()]
	public class MLTAUserGroup : IMessage
	{
		/// <summary>
		/// Identifier (RDM code of the type group).
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// List of labels for this group.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
		public IList<MLTALocalizedString> Labels = new List<MLTALocalizedString>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTAUserGroup"/> class.
		/// </summary>
		public MLTAUserGroup()
		{
			// Labels is already an empty list from its field initializer, not null.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTAUserGroup"/> class.
		/// </summary>
		public MLTAUserGroup(MLTAUserGroup toCopy)
		{
			// Code is copied through its runtime type's copy constructor; null stays null.
			this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[]{toCopy.Code}) : null;
			// This gives a new list but the same MLTALocalizedString objects, so editing a label
			// in one instance changes it in both; a null Labels in the source throws.
			this.Labels = new List<MLTALocalizedString>(toCopy.Labels);
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
