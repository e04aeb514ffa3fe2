/*
 * Form field in the event log: an MEventLogReference, with its id and labels, plus a string value.
 * Copying runs the base copy, which clones the id and copies the labels list, then assigns the
 * value.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogFormField : MEventLogReference
	{
		#region Declaration

			[JsonProperty(PropertyName = "value")]
			public string Value;

		#endregion
		#region Constructors

			public MEventLogFormField()
			{
				InitializeSpecificFields();
			}

			public MEventLogFormField(MEventLogFormField toCopy) : base(toCopy)
			{
				Value = toCopy.Value;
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
