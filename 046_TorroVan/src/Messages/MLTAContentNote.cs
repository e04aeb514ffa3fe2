namespace TorroVan.Messages
{
	using System;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class containing a note of any kind attached to a content (data structure element) (textual note, binary note ...)
	/// </summary>
	[Serializable()]
	public class MLTAContentNote : IMessage
	{
		/// <summary>
		/// This is a text note
		/// </summary>
		public static readonly string TYPE_TEXT = "N";
		
		/// <summary>
		/// This is a file note
		/// </summary>
		public static readonly string TYPE_FILE = "I";
		
		/// <summary>
		/// This is an image note
		/// </summary>
		public static readonly string TYPE_GRAPHICAL = "A";
		/// <summary>
		/// Lists every value accepted for Type, in declaration order. TYPE_FILE shares the letter
		/// "I" with DIRECTION_INCOMING and VERSIONTYPE_MINOR, so the letter alone does not identify
		/// which set it belongs to.
		/// </summary>
		public static readonly string[] ALL_TYPE = new string[] { TYPE_TEXT, TYPE_FILE, TYPE_GRAPHICAL };
		public MLTAContentNote()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAContentNote(MLTAContentNote toCopy)
		{
			this.Seq = ( toCopy.Seq != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
			// Version may be null. The Seq, Version, Creator, LastUpdateUser and BinaryInfo
			// references are cloned by runtime type.
			this.Version = ( toCopy.Version != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
			this.Type = toCopy.Type;
			this.Creator = ( toCopy.Creator != null ) ? (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
			this.CreationDate = toCopy.CreationDate;
			this.LastUpdateUser = ( toCopy.LastUpdateUser != null ) ? (MCode)Activator.CreateInstance(toCopy.LastUpdateUser.GetType(), toCopy.LastUpdateUser) : null;
			this.LastUpdateDate = toCopy.LastUpdateDate;
			this.Text = toCopy.Text;
			// Cloning BinaryInfo renews its CheckInfos list, but the check objects stay shared.
			this.BinaryInfo = ( toCopy.BinaryInfo != null ) ? (MLTABinaryContent)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo) : null;
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="seq")]
		public MLTASEQ Seq;

		/// <summary>
		/// Sequence number of the content version this note belongs to, if any.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="version")]
		public MLTASEQ Version;

		/// <summary>
		/// One of these static values:
		/// - TYPE_TEXT
		/// - TYPE_FILE
		/// - TYPE_GRAPHICAL
		/// </summary>
		[JsonPropertyAttribute(PropertyName="type")]
		public string Type;

		[JsonPropertyAttribute(PropertyName="creator")]
		public MCode Creator;

		/// <summary>
		/// These dates are non-nullable and default to DateTime.MinValue when the JSON omits them.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="creationDate")]
		public DateTime CreationDate;

		[JsonPropertyAttribute(PropertyName="lastUpdateUser")]
		public MCode LastUpdateUser;

		[JsonPropertyAttribute(PropertyName="lastUpdateDate")]
		public DateTime LastUpdateDate;

		/// <summary>
		/// Text content of the note. Binary notes carry their data description in BinaryInfo
		/// instead.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="text")]
		public string Text;

		[JsonPropertyAttribute(PropertyName="binaryInfo")]
		public MLTABinaryContent BinaryInfo;

	}
}
