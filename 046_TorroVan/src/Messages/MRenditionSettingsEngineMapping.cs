/*
 * Pairs an engine name with a list of file extensions, serialized to JSON as "engineName" and
 * "extensions". The engine-name constants have the same values, one for one, as those of
 * MRenditionSettingsEngine, so both message types use the same eleven strings.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MRenditionSettingsEngineMapping : IMessage
	{
		public static readonly string ENGINENAME_IDRS15 = "IDRS";

		public static readonly string ENGINENAME_IDRS16 = "IDRS16";

		public static readonly string ENGINENAME_MS_OFFICE = "MSOffice";

		public static readonly string ENGINENAME_LIBRE_OFFICE = "LibreOffice";

		public static readonly string ENGINENAME_TESSERACT = "Tesseract";

		public static readonly string ENGINENAME_TEXT = "Text";

		public static readonly string ENGINENAME_HTML = "HTML";

		public static readonly string ENGINENAME_NEEVIA = "Neevia";

		public static readonly string ENGINENAME_EML = "EML";

		public static readonly string ENGINENAME_MSG = "MSG";

		public static readonly string ENGINENAME_IMG = "IMG";

		public static readonly string[] ALL_ENGINENAME = new string[11]
		{
			ENGINENAME_IDRS15, ENGINENAME_IDRS16, ENGINENAME_MS_OFFICE, ENGINENAME_LIBRE_OFFICE, ENGINENAME_TESSERACT, ENGINENAME_TEXT, ENGINENAME_HTML, ENGINENAME_NEEVIA, ENGINENAME_EML, ENGINENAME_MSG,
			ENGINENAME_IMG
		};

		[JsonProperty(PropertyName = "engineName")]
		public string EngineName;

		/// <summary>
		/// Starts as an empty list rather than null, so callers can add extensions without a null
		/// check, and the copy constructor has a list to read.
		/// </summary>
		[JsonProperty(PropertyName = "extensions")]
		public IList<string> Extensions = new List<string>();

		public MRenditionSettingsEngineMapping()
		{
			InitializeSpecificFields();
		}

		public MRenditionSettingsEngineMapping(MRenditionSettingsEngineMapping toCopy)
		{
			EngineName = toCopy.EngineName;
			// Builds a new list holding the same strings, so adding or removing extensions on the
			// copy leaves the source unchanged. A null source list makes this constructor throw
			// ArgumentNullException.
			Extensions = new List<string>(toCopy.Extensions);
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
