#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using TorroVan.LowLevel;

	/// <summary>
	/// Localized message.
	/// </summary>
	[Serializable()]
	public class MLTALocalizedString : IMessage
	{
		/// <summary>
		/// English language.
		/// </summary>
		public static readonly string LANGUAGE_ENGLISH = "EN";

		/// <summary>
		/// French language.
		/// </summary>
		public static readonly string LANGUAGE_FRENCH = "FR";

		/// <summary>
		/// Dutch language.
		/// </summary>
		public static readonly string LANGUAGE_DUTCH = "NL";

		/// <summary>
		/// German language.
		/// </summary>
		public static readonly string LANGUAGE_GERMAN = "DE";

		/// <summary>
		/// Spanish language.
		/// </summary>
		public static readonly string LANGUAGE_SPANISH = "ES";

		/// <summary>
		/// Italian language.
		/// </summary>
		public static readonly string LANGUAGE_ITALIAN = "IT";

		/// <summary>
		/// Portuguese language.
		/// </summary>
		public static readonly string LANGUAGE_PORTUGUESE = "PT";

		/// <summary>
		/// Finnish language.
		/// </summary>
		public static readonly string LANGUAGE_FINNISH = "FI";

		/// <summary>
		/// Swedish language.
		/// </summary>
		public static readonly string LANGUAGE_SWEDISH = "SV";

		/// <summary>
		/// Danish language.
		/// </summary>
		public static readonly string LANGUAGE_DANISH = "DA";

		/// <summary>
		/// Norwegian language.
		/// </summary>
		public static readonly string LANGUAGE_NORWEGIAN = "NO";

		/// <summary>
		/// Russian language.
		/// </summary>
		public static readonly string LANGUAGE_RUSSIAN = "RU";

		/// <summary>
		/// Japanese language.
		/// </summary>
		public static readonly string LANGUAGE_JAPANESE = "JA";

		/// <summary>
		/// Arabian language.
		/// </summary>
		public static readonly string LANGUAGE_ARABIC = "AR";

		/// <summary>
		/// All languages
		/// </summary>
		public static readonly string[] ALL_LANGUAGE = { LANGUAGE_ENGLISH, LANGUAGE_FRENCH, LANGUAGE_DUTCH, LANGUAGE_GERMAN, LANGUAGE_SPANISH, LANGUAGE_ITALIAN, LANGUAGE_PORTUGUESE, LANGUAGE_FINNISH, LANGUAGE_SWEDISH, LANGUAGE_DANISH, LANGUAGE_NORWEGIAN, LANGUAGE_RUSSIAN, LANGUAGE_JAPANESE, LANGUAGE_ARABIC };

		/// <summary>
		/// The serialized value of the String.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "value")]
		public string Value;

		/// <summary>
		/// The locale in which the value is localized.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "language")]
		public string Language;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTALocalizedString"/> class.
		/// </summary>
		public MLTALocalizedString()
		{
			// The body is empty, so neither constructor assigns a field; Value and Language start
			// null and stay null until set or read from JSON.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTALocalizedString"/> class.
		/// </summary>
		public MLTALocalizedString(MLTALocalizedString toCopy)
		{
			// Strings are immutable, so copying the reference gives an independent copy; changing
			// one instance's fields never affects the other.
			this.Value = toCopy.Value;
			// Language is copied as given; nothing here checks that it is one of ALL_LANGUAGE, so
			// any code, empty or null, passes through.
			this.Language = toCopy.Language;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			// Initialize does not clear Value or Language, because InitializeSpecificFields
			// assigns nothing; a reused instance keeps its previous strings.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
