using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message to create a overview
	/// </summary>
	[Serializable]
	public class MOverviewCreateData : IMessage
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="MOverviewCreateData" /> class.
        /// </summary>
        public MOverviewCreateData()
		{
			// SkipBlankValues starts true. The other Boolean flags keep the CLR default of false.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MOverviewCreateData" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MOverviewCreateData(MOverviewCreateData toCopy)
		{
			// This is a new list holding the same MCode references. toCopy.Codes must not be null.
			Codes = new List<MCode>(toCopy.Codes);
			SkipBlankValues = toCopy.SkipBlankValues;
			GenerateOverview = toCopy.GenerateOverview;
			GenerateContent = toCopy.GenerateContent;
			GenerateChildren = toCopy.GenerateChildren;
			// The copy is built from the runtime type of the options object through its own copy
			// constructor, so it is a separate object from the source. A null value stays null.
			EncryptionOptions = toCopy.EncryptionOptions == null ? null : (MPDFPasswordProtectionOptions) Activator.CreateInstance(toCopy.EncryptionOptions.GetType(), new object[] { toCopy.EncryptionOptions });
			// A null PageLimit is copied as null.
			PageLimit = toCopy.PageLimit;
		}

		/// <summary>
		/// Ignore all blank index fields. If set to false all other specified
        /// index fields would be ignored (Not implemented yet!)
		/// </summary>
		[JsonProperty(PropertyName="skipBlankValues")]
        public Boolean SkipBlankValues { get; set; }

        /// <summary>
        /// Set whether or not to genereate the overview.
        /// The overview can be returned through EContentType.Overview
        /// </summary>
        [JsonProperty(PropertyName="generateOverview")]
		public Boolean GenerateOverview { get; set; }

		/// <summary>
		/// Set whether or not to genereate the filled content.
		/// The whole listing but as normal content.
		/// </summary>
		[JsonProperty(PropertyName="generateContent")]
		public Boolean GenerateContent { get; set; }

		/// <summary>
		/// Set whether or not to genereate the overview
		/// and all its children as well. If set to false, the overview
		/// of the children can be generated through the overiview-service.
		/// </summary>
		[JsonProperty(PropertyName="generateChildren")]
		public Boolean GenerateChildren { get; set; }

		/// <summary>
		/// Encryption options
		/// </summary>
		[JsonProperty(PropertyName="encryptionOptions")]
		public MPDFPasswordProtectionOptions EncryptionOptions { get; set; }

		/// <summary>
		/// The maximum number of pages that will be displayed in the reporting page index
		/// PageCount argument.
		/// </summary>
		[JsonProperty(PropertyName="pageLimit")]
		public int? PageLimit { get; set; }

		/// <summary>
		/// Codes to use for indexing the overview
		/// </summary>
		[JsonProperty(PropertyName="codes")]
        public IList<MCode> Codes { get; set; } = new List<MCode>();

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
			// Only SkipBlankValues is reset here. EncryptionOptions, PageLimit and Codes keep
			// their current values.
			SkipBlankValues = true;
		}

		#endregion IMessage Members

	}
}
