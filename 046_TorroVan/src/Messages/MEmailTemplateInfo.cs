/*
 * Adds a state to MEmailTemplateCreateData, completing the chain MEmailTemplateData,
 * MEmailTemplateCreateData, MEmailTemplateInfo.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEmailTemplateInfo : MEmailTemplateCreateData
	{
		#region Declaration

			[JsonProperty(PropertyName = "state")]
			public MState State;

		#endregion
		#region Constructors

			public MEmailTemplateInfo()
			{
				InitializeSpecificFields();
			}

			public MEmailTemplateInfo(MEmailTemplateInfo toCopy) : base(toCopy)
			{

				// Cloned through the state's runtime type, so subclasses survive the copy; null
				// stays null.
				State = toCopy.State != null ? (MState)System.Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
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
