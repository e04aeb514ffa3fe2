/*
 * Holds the JSON-mapped parts of a create request, and its copy constructor rebuilds each part
 * that is not null through that part's runtime type. The parameterless constructor and Initialize
 * both run the same empty private setup hook. MDCObjectCreateData extends this class by overriding
 * Initialize and chaining both constructors.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	public class MDCObjectBaseCreateData : IMessage
	{
		[JsonProperty(PropertyName = "properties")]
		public MDCObjectBaseProperties Properties;
		
		[JsonProperty(PropertyName = "position")]
		public MDCObjectPosition Position;
		
		[JsonProperty(PropertyName = "indexCard")]
		public MIndexCard IndexCard;
		
		[JsonProperty(PropertyName = "savedQueryData")]
		public MDCObjectUnifiedSearchCriteria SavedQueryData;
		
		[JsonProperty(PropertyName = "securityData")]
		public MDCObjectSecurityData SecurityData;
		
		[JsonProperty(PropertyName = "retentionData")]
		public MDCObjectRetentionData RetentionData;
		
		[JsonProperty(PropertyName = "shortcutData")]
		public MCode ShortcutData;
		
		public MDCObjectBaseCreateData()
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Runs no setup hook, unlike the parameterless constructor, so every field comes from
		/// toCopy and null parts stay null.
		/// </summary>
		public MDCObjectBaseCreateData(MDCObjectBaseCreateData toCopy) : base()
		{
			// Activator.CreateInstance calls the one-argument constructor of the value's runtime
			// type, so a subclass stored here is rebuilt as that subclass. A type without such a
			// constructor makes the call throw MissingMethodException, and a null toCopy throws
			// NullReferenceException before any field is set.
			Properties = toCopy.Properties != null ? (MDCObjectBaseProperties) Activator.CreateInstance(toCopy.Properties.GetType(), toCopy.Properties) : null;
			Position = toCopy.Position != null ? (MDCObjectPosition) Activator.CreateInstance(toCopy.Position.GetType(), toCopy.Position) : null;
			IndexCard = toCopy.IndexCard != null ? (MIndexCard) Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard) : null;
			SavedQueryData = toCopy.SavedQueryData != null ? (MDCObjectUnifiedSearchCriteria) Activator.CreateInstance(toCopy.SavedQueryData.GetType(), toCopy.SavedQueryData) : null;
			SecurityData = toCopy.SecurityData != null ? (MDCObjectSecurityData) Activator.CreateInstance(toCopy.SecurityData.GetType(), toCopy.SecurityData) : null;
			RetentionData = toCopy.RetentionData != null ? (MDCObjectRetentionData) Activator.CreateInstance(toCopy.RetentionData.GetType(), toCopy.RetentionData) : null;
			ShortcutData = toCopy.ShortcutData != null ? (MCode) Activator.CreateInstance(toCopy.ShortcutData.GetType(), toCopy.ShortcutData) : null;
		}
		
		/// <summary>
		/// Virtual so that a subclass can override it, call base.Initialize first and then run its
		/// own hook.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
