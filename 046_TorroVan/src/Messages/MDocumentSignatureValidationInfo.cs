/*
 * Validation result for one object version. It holds the object and version codes plus a list of
 * per-signature MSignatureValidationInfo entries. Copying clones the codes by runtime type but
 * copies the list shallowly.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDocumentSignatureValidationInfo : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "object")]
			public MCode Object;

			[JsonProperty(PropertyName = "version")]
			public MCode Version;

			/// <summary>
			/// Initialized to an empty list, so entries can be added to a fresh instance without a
			/// null check.
			/// </summary>
			[JsonProperty(PropertyName = "signaturesValidations")]
			public IList<MSignatureValidationInfo> SignaturesValidations = new List<MSignatureValidationInfo>();

		#endregion
		#region Constructors

			public MDocumentSignatureValidationInfo()
			{
				InitializeSpecificFields();
			}

			public MDocumentSignatureValidationInfo(MDocumentSignatureValidationInfo toCopy)
			{

				Object = toCopy.Object != null ? (MCode)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;

				Version = toCopy.Version != null ? (MCode)System.Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;

				// The new list holds the same MSignatureValidationInfo instances as the source. A
				// null source list makes the List constructor throw ArgumentNullException.
				SignaturesValidations = new List<MSignatureValidationInfo>(toCopy.SignaturesValidations);
			}

		#endregion
		#region IMessage Members

			public virtual void Initialize()
			{
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
	}
}
