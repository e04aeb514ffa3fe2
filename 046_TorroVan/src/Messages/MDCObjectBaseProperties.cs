/*
 * Carries an object's type code, a decoration string and a list of localized labels for JSON
 * exchange, with a copy constructor that rebuilds the type code through its runtime type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectBaseProperties : IMessage
	{
		[JsonProperty(PropertyName = "objectType")]
		public MCode ObjectType;
		
		[JsonProperty(PropertyName = "decoration")]
		public string Decoration;
		
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();
		
		public MDCObjectBaseProperties()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectBaseProperties(MDCObjectBaseProperties toCopy) : base()
		{
			ObjectType = toCopy.ObjectType != null ? (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
			Decoration = toCopy.Decoration;
			// The new list holds the same MLocalizedDescription instances as the source. A null
			// source list makes the List constructor throw ArgumentNullException.
			Labels = new List<MLocalizedDescription>(toCopy.Labels);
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
