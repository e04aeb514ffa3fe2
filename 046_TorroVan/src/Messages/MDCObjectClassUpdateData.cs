/*
 * Holds an object class's index model code and its localized label and description lists for JSON
 * exchange. MDCObjectClassCreateData inherits from it, and that class's constructors and
 * Initialize chain into this one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectClassUpdateData : IMessage
	{
		[JsonProperty(PropertyName = "indexModel")]
		public MCode IndexModel;
		
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
		
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
		
		public MDCObjectClassUpdateData()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectClassUpdateData(MDCObjectClassUpdateData toCopy) : base()
		{
			// Both lists are new but share their elements with toCopy. A null list in toCopy
			// throws ArgumentNullException before IndexModel is copied.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			IndexModel = toCopy.IndexModel != null ? (MCode) Activator.CreateInstance(toCopy.IndexModel.GetType(), toCopy.IndexModel) : null;
		}
		
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
