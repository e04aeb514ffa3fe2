namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// An image's name and its last-modified time. The copy constructor takes both values as they
	/// are.
	/// </summary>
	[Serializable]
	public class MImage : IMessage
	{
		[JsonProperty(PropertyName = "name")]
		public string Name;
		[JsonProperty(PropertyName = "lastModified")]
		public DateTime LastModified;

		public MImage()
		{
			InitializeSpecificFields();
		}

		public MImage(MImage toCopy)
		{
			Name = toCopy.Name;
			LastModified = toCopy.LastModified;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
