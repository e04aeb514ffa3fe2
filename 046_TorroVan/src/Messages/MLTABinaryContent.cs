/*
 * Describes a binary attached to a version or a note: its Seq, original file name, MIME type, size
 * and a list of checksum entries. The copy constructor rebuilds Seq through the constructor of its
 * runtime type and copies the other values directly.
 */
namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class representing all the metadata about binary data attached to a version or a note
	/// </summary>
	[Serializable()]
	public class MLTABinaryContent : IMessage
	{
		public MLTABinaryContent()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTABinaryContent(MLTABinaryContent toCopy)
		{
			this.Seq = ( toCopy.Seq != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
			this.OriginalFileName = toCopy.OriginalFileName;
			this.MimeType = toCopy.MimeType;
			this.FileSize = toCopy.FileSize;
			// A new list over the same MLTABinaryContentCheck items, so a check added to or
			// removed from the copy leaves the source list unchanged.
			this.CheckInfos = new List<MLTABinaryContentCheck>(toCopy.CheckInfos);
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="seq")]
		public MLTASEQ Seq;

		[JsonPropertyAttribute(PropertyName="originalFileName")]
		public string OriginalFileName;

		[JsonPropertyAttribute(PropertyName="mimeType")]
		public string MimeType;

		/// <summary>
		/// Nullable, so a payload without fileSize leaves null rather than 0.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="fileSize")]
		public long? FileSize;

		[JsonPropertyAttribute(PropertyName="checkInfos")]
		public IList<MLTABinaryContentCheck> CheckInfos = new List<MLTABinaryContentCheck>();
	}
}
