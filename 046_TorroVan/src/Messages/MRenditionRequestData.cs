/*
 * Describes a rendition request for an object code and a version code, with a priority, a type
 * string and a Replace flag. Replace is set to false by the constructor and by Initialize; Type
 * has no default and starts null. MRenditionRequestInfo extends this class.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Eingabewerte für den Rendition-Request zu einem Code</summary>
	public class MRenditionRequestData : IMessage
	{
		public MRenditionRequestData()
		{
			InitializeSpecificFields();
		}
		public MRenditionRequestData(MRenditionRequestData toCopy)
		{
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            Version = toCopy.Version != null ? (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
            Priority = toCopy.Priority;
            Type = toCopy.Type;
            Replace = toCopy.Replace;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		     Replace = false;
		}
		public static readonly string TYPE_PDF = "P";
		public static readonly string TYPE_THUMBNAILS = "T";

		/// <summary>
		/// Lists the two type strings defined here; MRenditionRequestSearchCriteria declares the
		/// same strings, so a Type taken from one class equals the constant of the same name in the
		/// other.
		/// </summary>
		public static readonly string[] ALL_TYPE = { TYPE_PDF, TYPE_THUMBNAILS };

		[JsonProperty(PropertyName = "object")]
		public MCode Object;

		[JsonProperty(PropertyName = "version")]
		public MCode Version;

		[JsonProperty(PropertyName = "priority")]
		public int Priority;

		[JsonProperty(PropertyName = "type")]
		public string Type;

		[JsonProperty(PropertyName = "replace")]
		public bool Replace;
	}
}
