/*
 * Extends MDelegationDefinitionCreateData with a state, written to JSON as "state". Copying defers
 * to the base copy constructor and then clones the state.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDelegationDefinitionInfo : MDelegationDefinitionCreateData
	{
		#region Declaration

			[JsonProperty(PropertyName = "state")]
			public MState State;

		#endregion
		#region Constructors

			public MDelegationDefinitionInfo()
			{
				InitializeSpecificFields();
			}

			public MDelegationDefinitionInfo(MDelegationDefinitionInfo toCopy) : base(toCopy)
			{

				// Activator builds an instance of the state's runtime type through its
				// one-argument constructor, so a subclass stays a subclass. A null state stays
				// null, and a subtype without such a constructor makes this line throw.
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
