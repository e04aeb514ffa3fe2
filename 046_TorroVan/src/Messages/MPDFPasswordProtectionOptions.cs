/*
 * Holds a password and an encryption strength for protecting a PDF; the strength is set to the 128
 * constant on creation and on Initialize.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Verschlüsselungsoptionen mit denen ein PDF can Kennwortschutz versehen wird.</summary>
	public class MPDFPasswordProtectionOptions : IMessage
	{
		public MPDFPasswordProtectionOptions()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Copies both fields without applying the default, so a source strength of null stays
		/// null.
		/// </summary>
		public MPDFPasswordProtectionOptions(MPDFPasswordProtectionOptions toCopy)
		{
            EncryptionPassword = toCopy.EncryptionPassword;
            EncryptionStrength = toCopy.EncryptionStrength;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		    EncryptionStrength = ENCRYPTIONSTRENGTH_BITS_128;
		}

		[JsonProperty(PropertyName = "encryptionPassword")]
		public string EncryptionPassword;

		/// <summary>
		/// Plain string; ALL_ENCRYPTIONSTRENGTH lists the two values defined here, and nothing in
		/// this class checks the field against them.
		/// </summary>
		[JsonProperty(PropertyName = "encryptionStrength")]
		public string EncryptionStrength;
		public static readonly string ENCRYPTIONSTRENGTH_BITS_128 = "128";
		public static readonly string ENCRYPTIONSTRENGTH_BITS_40 = "40";

		public static readonly string[] ALL_ENCRYPTIONSTRENGTH = { ENCRYPTIONSTRENGTH_BITS_128, ENCRYPTIONSTRENGTH_BITS_40 };
	}
}
