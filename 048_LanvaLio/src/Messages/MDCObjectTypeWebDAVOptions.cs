/*
 * Holds the WebDAV settings for an object type: a type enum, an optional file versioning policy,
 * and MCode references to the object types used for subfolders and files. The reset hook is empty,
 * so Type starts at its enum's zero value and the others at null. The copy constructor copies the
 * enums by value and clones both MCode references through their runtime types.
 */
using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeWebDAVOptions : IMessage
	{
		#region Properties

		/// <summary>
		/// Non-nullable, so a payload that omits it leaves the enum's zero value, since neither the
		/// constructor nor Initialize sets it.
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public EDCObjectTypeWebDAVType Type { get; set; }
		[JsonProperty(PropertyName = "fileVersioningPolicy")]
		public EDCObjectTypeWebDAVFileVersioningPolicy? FileVersioningPolicy { get; set; }
		[JsonProperty(PropertyName = "subfolderObjectType")]
		public MCode SubfolderObjectType { get; set; }
		[JsonProperty(PropertyName = "fileObjectType")]
		public MCode FileObjectType { get; set; }

		#endregion

		#region Constructors

		public MDCObjectTypeWebDAVOptions()
		{
			InitializeSpecificFields();
		}

		public MDCObjectTypeWebDAVOptions(MDCObjectTypeWebDAVOptions toCopy)
		{
			Type = toCopy.Type;
			FileVersioningPolicy = toCopy.FileVersioningPolicy;
			// Each MCode is cloned through its runtime type's one-argument constructor, so the
			// copy does not share the source's MCode objects. Null stays null.
			SubfolderObjectType = toCopy.SubfolderObjectType != null ? (MCode)Activator.CreateInstance(toCopy.SubfolderObjectType.GetType(), toCopy.SubfolderObjectType) : null;
			FileObjectType = toCopy.FileObjectType != null ? (MCode)Activator.CreateInstance(toCopy.FileObjectType.GetType(), toCopy.FileObjectType) : null;
		}

		#endregion

		#region IMessage members

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// Empty, so Initialize does not change any of the four properties.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion
	}
}
