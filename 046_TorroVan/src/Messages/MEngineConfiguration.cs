/*
 * Abstract base for engine configurations. It has no fields of its own, only the sdstype value
 * passed to the JsonSubtypes converter.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[JsonConverter(typeof(TorroVan.JsonAttributes.JsonSubtypes), "sdstype")]
	[Serializable]
	public abstract class MEngineConfiguration : IMessage
	{
		#region Declaration

		#endregion
		#region Constructors

			public MEngineConfiguration()
			{
				InitializeSpecificFields();
			}

			public MEngineConfiguration(MEngineConfiguration toCopy)
			{
			}

		#endregion
		#region IMessage Members
			/// <summary>
			/// Read-only and computed from the runtime class name, so a subclass named X writes
			/// sdstype as "X". Renaming a subclass changes this value.
			/// </summary>
			[JsonProperty(PropertyName = "sdstype")]
			public string SdsType
			{ 
				get
				{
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
