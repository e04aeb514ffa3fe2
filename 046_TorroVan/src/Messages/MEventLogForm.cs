/*
 * Event log form held as a list of MEventLogFormGroup entries. The copy constructor builds a new
 * list holding the same group instances, so the groups are not cloned, and a null source list
 * throws.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogForm : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "groups")]
			public IList<MEventLogFormGroup> Groups = new List<MEventLogFormGroup>();

		#endregion
		#region Constructors

			public MEventLogForm()
			{
				InitializeSpecificFields();
			}

			public MEventLogForm(MEventLogForm toCopy)
			{

				Groups = new List<MEventLogFormGroup>(toCopy.Groups);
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
