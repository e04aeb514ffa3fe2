/*
 * Holds optional rendition and thumbnail settings codes and an optional priority; nothing is
 * defaulted, so a new instance has both codes and Priority null.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert das Rendition Ergebnisse und Optionen.</summary>
	public class MRenditionOptions : IMessage
	{
		public MRenditionOptions()
		{
			InitializeSpecificFields();
		}
		public MRenditionOptions(MRenditionOptions toCopy)
		{
            // Each settings code is cloned through its runtime type's constructor when present; a
            // null stays null.
            RenditionSettings = toCopy.RenditionSettings != null ? (MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings) : null;
            ThumbnailSettings = toCopy.ThumbnailSettings != null ? (MCode)Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), toCopy.ThumbnailSettings) : null;
            Priority = toCopy.Priority;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "renditionSettings")]
		public MCode RenditionSettings;

		[JsonProperty(PropertyName = "thumbnailSettings")]
		public MCode ThumbnailSettings;

		/// <summary>
		/// Nullable, unlike the int priority on MRenditionRequestData, so an unset priority here
		/// can be told apart from 0.
		/// </summary>
		[JsonProperty(PropertyName = "priority")]
		public int? Priority;
	}
}
