/*
 * Describes a signing certificate by a code and its original certificate name, plus localized
 * labels and descriptions. The copy constructor rebuilds Code through its runtime type and gives
 * both lists new List instances. Items can then be added to or removed from the copy's lists
 * without changing the source's.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SigningCertificateBaseInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSigningCertificateBaseInfo: IMessage
	{
		[JsonPropertyAttribute(PropertyName = "code")]
		public MCode Code;

		[JsonPropertyAttribute(PropertyName = "originalCertificateName")]
		public string OriginalCertificateName;

		[JsonPropertyAttribute(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		[JsonPropertyAttribute(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSigningCertificateBaseInfo(MSigningCertificateBaseInfo toCopy)
		{
			Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			// Only the list is new: the MLocalizedLabel and MLocalizedDescription elements are the
			// same objects as in the source. A null source list makes the List constructor throw
			// ArgumentNullException.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			OriginalCertificateName = toCopy.OriginalCertificateName;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSigningCertificateBaseInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
