/*
 * Extends the object-type signing certificate info with a BinaryData payload for creating a
 * certificate. The payload starts as a new BinaryData, the copy constructor shares it, and
 * Initialize leaves it alone.
 */
using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeSigningCertificateCreateData : MDCObjectTypeSigningCertificateBaseInfo
	{
		#region Properties

		/// <summary>
		/// The initializer runs before any constructor body, so a new instance never has a null
		/// BinaryData. Initialize does not replace it.
		/// </summary>
		[JsonProperty(PropertyName = "binaryData")]
		public BinaryData BinaryData { get; set; } = new BinaryData();

		#endregion

		#region Constructors

		public MDCObjectTypeSigningCertificateCreateData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The copy takes the source's BinaryData instance.
		/// </summary>
		public MDCObjectTypeSigningCertificateCreateData(MDCObjectTypeSigningCertificateCreateData toCopy) : base(toCopy)
		{
			BinaryData = toCopy.BinaryData;
		}

		#endregion

		#region IMessage members

		/// <summary>
		/// This resets the inherited certificate fields through the base chain; the BinaryData
		/// reference is kept.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		#endregion

		#region Initialization methods

		private void InitializeSpecificFields()
		{
		}

		#endregion
	}
}
