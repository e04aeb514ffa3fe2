namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Top-level object retrieved by a mirror module service that exposes all hierarchy below it. It carries information about the database itself
	/// </summary>
	[Serializable()]
	public class MLTADescriptionPackage : IMessage
	{

		public static readonly string LANGUAGES_ENGLISH = "EN";
		public static readonly string LANGUAGES_FRENCH = "FR";
		public static readonly string LANGUAGES_DUTCH = "NL";
		public static readonly string LANGUAGES_GERMAN = "DE";
		public static readonly string LANGUAGES_SPANISH = "ES";
		public static readonly string LANGUAGES_ITALIAN = "IT";
		public static readonly string LANGUAGES_PORTUGUESE = "PT";
		public static readonly string LANGUAGES_FINNISH = "FI";
		public static readonly string LANGUAGES_SWEDISH = "SV";
		public static readonly string LANGUAGES_DANISH = "DA";
		public static readonly string LANGUAGES_NORWEGIAN = "NO";
		public static readonly string LANGUAGES_RUSSIAN = "RU";
		public static readonly string LANGUAGES_JAPANESE = "JA";
		public static readonly string LANGUAGES_ARABIC = "AR";
		/// <summary>
		/// Lists every code that may appear in Languages, in declaration order. It uses the same
		/// codes as MLTAContentVersion.ALL_LANGUAGE.
		/// </summary>
		public static readonly string[] ALL_LANGUAGES = new string[] { LANGUAGES_ENGLISH, LANGUAGES_FRENCH, LANGUAGES_DUTCH, LANGUAGES_GERMAN, LANGUAGES_SPANISH, LANGUAGES_ITALIAN, LANGUAGES_PORTUGUESE, LANGUAGES_FINNISH, LANGUAGES_SWEDISH, LANGUAGES_DANISH, LANGUAGES_NORWEGIAN, LANGUAGES_RUSSIAN, LANGUAGES_JAPANESE, LANGUAGES_ARABIC };
		public MLTADescriptionPackage()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTADescriptionPackage(MLTADescriptionPackage toCopy)
		{
			// Root is cloned by its runtime type. Database and Version are strings, so they are
			// shared.
			this.Root = ( toCopy.Root != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Root.GetType(), toCopy.Root) : null;
			this.Database = toCopy.Database;
			this.Version = toCopy.Version;
			// A copy of plain strings, so this list is fully independent of the source. It still
			// throws if the source list is null.
			this.Languages = new List<string>(toCopy.Languages);
			// The user group objects are shared with the source.
			this.UserGroups = new List<MLTAUserGroup>(toCopy.UserGroups);
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		/// <summary>
		/// Sequence number of the root content
		/// </summary>
		[JsonPropertyAttribute(PropertyName="root")]
		public MLTASEQ Root;

		/// <summary>
		/// Identifier of the database
		/// </summary>
		[JsonPropertyAttribute(PropertyName="database")]
		public string Database;

		/// <summary>
		/// Version of the iRIS Next server that sent this package
		/// </summary>
		[JsonPropertyAttribute(PropertyName="version")]
		public string Version;

		/// <summary>
		/// Codes of the languages the database supports, drawn from ALL_LANGUAGES.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="languages")]
		public IList<string> Languages = new List<string>();

		[JsonPropertyAttribute(PropertyName="userGroups")]
		public IList<MLTAUserGroup> UserGroups = new List<MLTAUserGroup>();
	}
}
