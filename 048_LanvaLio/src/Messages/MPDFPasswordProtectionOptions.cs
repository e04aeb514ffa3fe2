using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Holds options for encrypting pdf-source documents with a password
	/// </summary>
	[Serializable]
	public class MPDFPasswordProtectionOptions : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPDFPasswordProtectionOptions" /> class.
		/// </summary>
		public MPDFPasswordProtectionOptions()
		{
			// A new instance starts with 128-bit strength and a null password.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPDFPasswordProtectionOptions" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPDFPasswordProtectionOptions(MPDFPasswordProtectionOptions toCopy)
		{
			// The copy constructor does not call InitializeSpecificFields, so both values come
			// only from the source.
			EncryptionPassword = toCopy.EncryptionPassword;
			EncryptionStrength = toCopy.EncryptionStrength;
		}

        /// <summary>
        /// Password for the encryption
        /// </summary>
        [JsonProperty(PropertyName="encryptionPassword")]
        public String EncryptionPassword { get; set; }

        /// <summary>
        /// The encryption strength used for PDF encryption
        /// </summary>
        [JsonProperty(PropertyName="encryptionStrength")]
        public EPDFPasswordProtectionEncryptionStrength EncryptionStrength { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
			// Initialize changes only EncryptionStrength and keeps the current EncryptionPassword.
			EncryptionStrength = EPDFPasswordProtectionEncryptionStrength.Bits128;
		}

		#endregion IMessage Members

	}
}
