/*
 * Models one version of a content node as a JSON message: its own Seq and Parent Seq, a version
 * number string and an integer rank, creator and creation date, a type code, a language code, two
 * nullable flags, renditions and an optional binary description. The VERSIONTYPE_* and LANGUAGE_*
 * constants give the codes the string fields are documented to hold, and the ALL_* arrays gather
 * them; nothing in this class checks a field against them. The copy constructor duplicates Seq,
 * Parent, Creator and BinaryInfo through their runtime types, and it copies the Renditions list
 * while sharing its items.
 */
namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class representing a version of a content (data structure element)
	/// </summary>
	[Serializable()]
	public class MLTAContentVersion : IMessage
	{
		/// <summary>
		/// This is a root version
		/// </summary>
		public static readonly string VERSIONTYPE_ROOT = "R";
		
		/// <summary>
		/// This is a major version
		/// </summary>
		public static readonly string VERSIONTYPE_MAJOR = "A";
		
		/// <summary>
		/// This is a minor version
		/// </summary>
		public static readonly string VERSIONTYPE_MINOR = "I";
		
		/// <summary>
		/// This is a branch version
		/// </summary>
		public static readonly string VERSIONTYPE_BRANCH = "B";
		
		/// <summary>
		/// This is a translation version
		/// </summary>
		public static readonly string VERSIONTYPE_TRANSLATION = "T";
		/// <summary>
		/// Holds the five VERSIONTYPE_* codes in declaration order, root first and translation
		/// last.
		/// </summary>
		public static readonly string[] ALL_VERSIONTYPE = new string[] { VERSIONTYPE_ROOT, VERSIONTYPE_MAJOR, VERSIONTYPE_MINOR, VERSIONTYPE_BRANCH, VERSIONTYPE_TRANSLATION };


		/// <summary>
		/// Two-letter uppercase language codes, the same fourteen values MLTADescriptionPackage
		/// defines as LANGUAGES_*.
		/// </summary>
		public static readonly string LANGUAGE_ENGLISH = "EN";
		public static readonly string LANGUAGE_FRENCH = "FR";
		public static readonly string LANGUAGE_DUTCH = "NL";
		public static readonly string LANGUAGE_GERMAN = "DE";
		public static readonly string LANGUAGE_SPANISH = "ES";
		public static readonly string LANGUAGE_ITALIAN = "IT";
		public static readonly string LANGUAGE_PORTUGUESE = "PT";
		public static readonly string LANGUAGE_FINNISH = "FI";
		public static readonly string LANGUAGE_SWEDISH = "SV";
		public static readonly string LANGUAGE_DANISH = "DA";
		public static readonly string LANGUAGE_NORWEGIAN = "NO";
		public static readonly string LANGUAGE_RUSSIAN = "RU";
		public static readonly string LANGUAGE_JAPANESE = "JA";
		public static readonly string LANGUAGE_ARABIC = "AR";
		/// <summary>
		/// Lists all fourteen LANGUAGE_* codes in declaration order.
		/// </summary>
		public static readonly string[] ALL_LANGUAGE = new string[] { LANGUAGE_ENGLISH, LANGUAGE_FRENCH, LANGUAGE_DUTCH, LANGUAGE_GERMAN, LANGUAGE_SPANISH, LANGUAGE_ITALIAN, LANGUAGE_PORTUGUESE, LANGUAGE_FINNISH, LANGUAGE_SWEDISH, LANGUAGE_DANISH, LANGUAGE_NORWEGIAN, LANGUAGE_RUSSIAN, LANGUAGE_JAPANESE, LANGUAGE_ARABIC };
		public MLTAContentVersion()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAContentVersion(MLTAContentVersion toCopy)
		{
			this.Seq = ( toCopy.Seq != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
			this.Parent = ( toCopy.Parent != null ) ? (MLTASEQ)Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent) : null;
			this.VersionNumber = toCopy.VersionNumber;
			this.Rank = toCopy.Rank;
			this.CreationDate = toCopy.CreationDate;
			this.Creator = ( toCopy.Creator != null ) ? (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
			this.VersionType = toCopy.VersionType;
			this.Language = toCopy.Language;
			this.Vo = toCopy.Vo;
			this.WorkInProgress = toCopy.WorkInProgress;
			// A new list over the same MLTARendition objects, so a rendition edited through the
			// copy also changes in the source.
			this.Renditions = new List<MLTARendition>(toCopy.Renditions);
			// Uses MLTABinaryContent's copy constructor, which gives the copy its own Seq and
			// CheckInfos list.
			this.BinaryInfo = ( toCopy.BinaryInfo != null ) ? (MLTABinaryContent)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo) : null;
		}

		/// <summary>
		/// Reruns the empty initialization hook, which leaves every field as it was, Renditions
		/// included.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="seq")]
		public MLTASEQ Seq;

		[JsonPropertyAttribute(PropertyName="parent")]
		public MLTASEQ Parent;

		[JsonPropertyAttribute(PropertyName="versionNumber")]
		public string VersionNumber;

		/// <summary>
		/// Non-nullable, so an absent rank deserializes to 0, the same value a real rank of 0
		/// gives.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="rank")]
		public int Rank;

		/// <summary>
		/// Also non-nullable: an absent creationDate leaves DateTime.MinValue.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="creationDate")]
		public DateTime CreationDate;

		[JsonPropertyAttribute(PropertyName="creator")]
		public MCode Creator;

		/// <summary>
		///
		///
		/// One of these static values:
		/// - VERSIONTYPE_ROOT
		/// - VERSIONTYPE_MAJOR
		/// - VERSIONTYPE_MINOR
		/// - VERSIONTYPE_BRANCH
		/// - VERSIONTYPE_TRANSLATION
		/// </summary>
		[JsonPropertyAttribute(PropertyName="versionType")]
		public string VersionType;

		/// <summary>
		/// Langage of the content version.
		///
		/// One of these static values:
		/// - LANGUAGE_ENGLISH
		/// - LANGUAGE_FRENCH
		/// - LANGUAGE_DUTCH
		/// - LANGUAGE_GERMAN
		/// - LANGUAGE_SPANISH
		/// - LANGUAGE_ITALIAN
		/// - LANGUAGE_PORTUGUESE
		/// - LANGUAGE_FINNISH
		/// - LANGUAGE_SWEDISH
		/// - LANGUAGE_DANISH
		/// - LANGUAGE_NORWEGIAN
		/// - LANGUAGE_RUSSIAN
		/// - LANGUAGE_JAPANESE
		/// - LANGUAGE_ARABIC
		/// </summary>
		[JsonPropertyAttribute(PropertyName="language")]
		public string Language;

		/// <summary>
		/// Nullable flag: null when the payload omits vo or sends null, otherwise true or false.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="vo")]
		public bool? Vo;

		[JsonPropertyAttribute(PropertyName="workInProgress")]
		public bool? WorkInProgress;

		[JsonPropertyAttribute(PropertyName="renditions")]
		public IList<MLTARendition> Renditions = new List<MLTARendition>();

		[JsonPropertyAttribute(PropertyName="binaryInfo")]
		public MLTABinaryContent BinaryInfo;

	}
}
