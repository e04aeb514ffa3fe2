/*
 * Request message carrying object and version codes. It has the same fields and copy rules as
 * MDocumentSignatureSynchronizationRequest but is a separate type implementing IMessage.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDocumentSignatureValidationRequest : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "object")]
			public MCode Object;

			[JsonProperty(PropertyName = "version")]
			public MCode Version;

		#endregion
		#region Constructors

			public MDocumentSignatureValidationRequest()
			{
				InitializeSpecificFields();
			}

			public MDocumentSignatureValidationRequest(MDocumentSignatureValidationRequest toCopy)
			{

				// Each code is cloned through the constructor of its runtime type that takes the
				// source; null stays null.
				Object = toCopy.Object != null ? (MCode)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;

				Version = toCopy.Version != null ? (MCode)System.Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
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
