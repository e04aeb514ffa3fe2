namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Abstract data source, resolved to its subclass through the "sdstype" discriminator. Type
	/// holds one of the TYPE values.
	/// </summary>
	[Serializable]
	[JsonConverter(typeof(JsonSubtypes), "sdstype")]
	public abstract class MImportDataSource : IMessage
	{
		[JsonProperty(PropertyName = "type")]
		public string Type;

		public MImportDataSource()
		{
			InitializeSpecificFields();
		}

		public MImportDataSource(MImportDataSource toCopy)
		{
			Type = toCopy.Type;
		}

		/// <summary>
		/// The value is the runtime class name, so renaming a subclass breaks JSON that was written
		/// earlier.
		/// </summary>
		[JsonProperty(PropertyName = "sdstype")]
		public string SdsType
		{
			get { return GetType().Name; }
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		public static readonly string TYPE_VFS = "VFS";
		public static readonly string TYPE_DB = "DB";
		public static readonly string TYPE_POP3 = "POP3";
		public static readonly string TYPE_IMAP4 = "IMAP4";
		public static readonly string TYPE_STD = "STD";
		public static readonly string TYPE_SIB = "SIB";
		/// <summary>
		/// Unlike the other codes, this value contains a space and must be sent exactly as written.
		/// </summary>
		public static readonly string TYPE_MSG = "Microsoft Graph";
		public static readonly string[] ALL_TYPE = {TYPE_VFS,TYPE_DB,TYPE_POP3,TYPE_IMAP4,TYPE_STD,TYPE_SIB,TYPE_MSG};
	}
}
