namespace TorroVan.Messages
{
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// CSV import format. Separator takes one of the SEPARATOR values and has no default.
	/// </summary>
	[Serializable]
	public class MImportCSVFormat : MImportFormat
	{
		[JsonProperty(PropertyName = "separator")]
		public string Separator;
		[JsonProperty(PropertyName = "encoding")]
		public string Encoding;
		[JsonProperty(PropertyName = "containsColumnName")]
		public bool ContainsColumnName;

		public MImportCSVFormat()
		{
			InitializeSpecificFields();
		}

		public MImportCSVFormat(MImportCSVFormat toCopy) : base(toCopy)
		{
			Separator = toCopy.Separator;
			Encoding = toCopy.Encoding;
			ContainsColumnName = toCopy.ContainsColumnName;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// The default encoding is ISO-8859-15 with no header row. Initialize restores both.
			Encoding = "ISO-8859-15";
			ContainsColumnName = false;
		}

		public static readonly string SEPARATOR_SEMICOLON = ";";
		public static readonly string SEPARATOR_COMMA = ",";
		public static readonly string[] ALL_SEPARATOR = {SEPARATOR_SEMICOLON,SEPARATOR_COMMA};
	}
}
