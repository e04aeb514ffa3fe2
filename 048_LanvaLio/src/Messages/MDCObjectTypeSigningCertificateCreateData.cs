using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Certificate create payload that also carries the certificate bytes.
	/// </summary>
	[Serializable]
	public class MDCObjectTypeSigningCertificateCreateData : MDCObjectTypeSigningCertificateBaseInfo
	{
		#region Properties

		/// <summary>
		/// Starts non-null so callers can fill it straight away.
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
		/// BinaryData is neither copied nor initialized here; the copy keeps the new empty instance
		/// from the initializer instead of the source's data.
		/// </summary>
		public MDCObjectTypeSigningCertificateCreateData(MDCObjectTypeSigningCertificateCreateData toCopy) : base(toCopy)
		{
		}

		#endregion

		#region IMessage members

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
