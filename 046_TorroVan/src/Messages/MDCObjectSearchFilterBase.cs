using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using TorroVan;
using TorroVan.JsonAttributes;

namespace TorroVan.Messages
{
		/// <summary>
		/// The "sdstype" property carries the runtime class name, letting JsonSubtypes pick the
		/// concrete filter type when reading.
		/// </summary>
		[JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract class MDCObjectSearchFilterBase : IMessage
	{

			public MDCObjectSearchFilterBase()
			{
				InitializeSpecificFields();
			}

			/// <summary>
			/// Nothing to copy here; sdstype is computed, not stored.
			/// </summary>
			public MDCObjectSearchFilterBase( MDCObjectSearchFilterBase toCopy	)
			{
			}


			/// <summary>
			/// Renaming a filter class changes this value and so its JSON type tag.
			/// </summary>
			[JsonProperty(PropertyName = "sdstype")]
			public String SdsType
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

		private void InitializeSpecificFields()
		{
		}

		/** 
		 * This function compute a simplified copy of this query filter object.
		 * 
		 * @return null or a new simplified filter object.
		 */
		public virtual MDCObjectSearchFilterBase computeSimplifiedCopy()
		{
			// Base filters carry no criteria, so by default they simplify away.
			return null;
		}

	}
}
