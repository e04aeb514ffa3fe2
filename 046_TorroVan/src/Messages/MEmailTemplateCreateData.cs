/*
 * Adds the template's code to MEmailTemplateData. The copy constructor lets the base copy the type
 * and the localized lists, then clones the code through its runtime type's constructor; a null
 * code stays null.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEmailTemplateCreateData : MEmailTemplateData
	{
		#region Declaration

			[JsonProperty(PropertyName = "code")]
			public MCode Code;

		#endregion
		#region Constructors

			public MEmailTemplateCreateData()
			{
				InitializeSpecificFields();
			}

			public MEmailTemplateCreateData(MEmailTemplateCreateData toCopy) : base(toCopy)
			{

				Code = toCopy.Code != null ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			}

		#endregion
		#region IMessage Members

			public override void Initialize()
			{
				base.Initialize();
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
	}
}
