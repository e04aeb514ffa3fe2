/*
 * Specializes MSigningCertificateBaseInfo for object types without adding any field. Construction,
 * copying and Initialize all defer to the base class, and the specific-fields hook is empty.
 */
using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeSigningCertificateBaseInfo : MSigningCertificateBaseInfo
	{
		#region Constructors

		public MDCObjectTypeSigningCertificateBaseInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The base copy constructor does all the copying, since this class declares no state of
		/// its own.
		/// </summary>
		public MDCObjectTypeSigningCertificateBaseInfo(MDCObjectTypeSigningCertificateBaseInfo toCopy) : base(toCopy)
		{
		}

		#endregion

		#region IMessage members

		/// <summary>
		/// The base reset runs first; the empty hook follows for symmetry with the other messages.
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
