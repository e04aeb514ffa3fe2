/*
 * Abstract message base that carries lists of localized labels and descriptions and writes its
 * runtime class name into the "sdstype" JSON property. The JsonSubtypes converter is registered
 * with that property name as its discriminator. Subclasses chain their constructors and Initialize
 * to this class.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
  [JsonConverter(typeof(JsonSubtypes), "sdstype")]
	public abstract class MXServiceApplicationData : IMessage

	{

    /// <summary>
    /// Gets the discriminated type of this instance.
    /// </summary>
    [JsonProperty(PropertyName="sdstype")]
    public string SdsType 
    {
		  get 
      {
				// Uses the class name without its namespace, so renaming a subclass changes its
				// JSON discriminator.
				return GetType().Name;
		  }
    }

		[JsonProperty(PropertyName="labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName="descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();


		public MXServiceApplicationData () : base()
		{
			this.InitializeSpecificFields();
		}

		public MXServiceApplicationData (MXServiceApplicationData toCopy) 
		{
			// New lists holding the same label and description objects, so adding or removing
			// entries on the copy leaves the source lists unchanged.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
			this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
		}

		public virtual void Initialize ()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields ()
		{
		}
	}
}
