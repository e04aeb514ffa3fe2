/*
 * Abstract base for event log references, holding an id and localized labels. Form fields, groups,
 * DC objects, tasks and users derive from it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// The attribute hands "sdstype" to the converter, the same name the SdsType property below is
	/// written under.
	/// </summary>
	[JsonConverter(typeof(TorroVan.JsonAttributes.JsonSubtypes), "sdstype")]
	[Serializable]
	public abstract class MEventLogReference : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "id")]
			public MCode Id;

			[JsonProperty(PropertyName = "labels")]
			public IList<MLocalizedString> Labels = new List<MLocalizedString>();

		#endregion
		#region Constructors

			public MEventLogReference()
			{
				InitializeSpecificFields();
			}

			public MEventLogReference(MEventLogReference toCopy)
			{

				Id = toCopy.Id != null ? (MCode)System.Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;

				Labels = new List<MLocalizedString>(toCopy.Labels);
			}

		#endregion
		#region IMessage Members
			[JsonProperty(PropertyName = "sdstype")]
			public string SdsType
			{ 
				get
				{
					// Uses the concrete runtime class name, for example MEventLogReferenceUser.
					// Since the class is abstract, it never returns the base class name.
					return GetType().Name;
				}
			}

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
