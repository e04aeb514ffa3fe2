/*
 * Holds the choice of rendering engine as a JSON message with a single "engine" string, along with
 * the string constants that field is expected to take.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MRenditionSettingsEngine : IMessage
	{
		public static readonly string ENGINE_IDRS15 = "IDRS";

		public static readonly string ENGINE_IDRS16 = "IDRS16";

		public static readonly string ENGINE_MS_OFFICE = "MSOffice";

		public static readonly string ENGINE_LIBRE_OFFICE = "LibreOffice";

		public static readonly string ENGINE_TESSERACT = "Tesseract";

		public static readonly string ENGINE_TEXT = "Text";

		public static readonly string ENGINE_HTML = "HTML";

		public static readonly string ENGINE_NEEVIA = "Neevia";

		public static readonly string ENGINE_EML = "EML";

		public static readonly string ENGINE_MSG = "MSG";

		public static readonly string ENGINE_IMG = "IMG";

		/// <summary>
		/// Holds all eleven engine constants in declaration order. JSON carries the constant
		/// values, not the field names, so ENGINE_IDRS15 appears as "IDRS".
		/// </summary>
		public static readonly string[] ALL_ENGINE = new string[11] { ENGINE_IDRS15, ENGINE_IDRS16, ENGINE_MS_OFFICE, ENGINE_LIBRE_OFFICE, ENGINE_TESSERACT, ENGINE_TEXT, ENGINE_HTML, ENGINE_NEEVIA, ENGINE_EML, ENGINE_MSG, ENGINE_IMG };

		[JsonProperty(PropertyName = "engine")]
		public string Engine;

		public MRenditionSettingsEngine()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copies only Engine. InitializeSpecificFields is skipped, and it sets nothing anyway, so
		/// Engine is null in any new instance until assigned.
		/// </summary>
		public MRenditionSettingsEngine(MRenditionSettingsEngine toCopy)
		{
			Engine = toCopy.Engine;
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
