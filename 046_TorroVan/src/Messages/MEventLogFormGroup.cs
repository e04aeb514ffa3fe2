/*
 * Group of form fields that is itself an MEventLogReference, so it has an id, labels and an
 * sdstype. MEventLogForm holds these groups, and each group holds MEventLogFormField entries.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogFormGroup : MEventLogReference
	{
		#region Declaration

			[JsonProperty(PropertyName = "fields")]
			public IList<MEventLogFormField> Fields = new List<MEventLogFormField>();

		#endregion
		#region Constructors

			public MEventLogFormGroup()
			{
				InitializeSpecificFields();
			}

			public MEventLogFormGroup(MEventLogFormGroup toCopy) : base(toCopy)
			{

				// Shallow copy: the new list shares the field instances with the source.
				Fields = new List<MEventLogFormField>(toCopy.Fields);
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
