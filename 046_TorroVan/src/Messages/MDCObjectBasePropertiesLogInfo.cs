/*
 * Records how an object's type, decoration and localized labels changed, each held as change-info
 * objects for JSON transport. The copy constructor rebuilds the two single change records through
 * their runtime types and gives the copy its own label list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectBasePropertiesLogInfo : IMessage
	{
		[JsonProperty(PropertyName = "type")]
		public MValueChangeInfo Type;
		
		[JsonProperty(PropertyName = "decoration")]
		public MValueChangeInfo Decoration;
		
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedValueChangeInfo> Labels = new List<MLocalizedValueChangeInfo>();
		
		public MDCObjectBasePropertiesLogInfo()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectBasePropertiesLogInfo(MDCObjectBasePropertiesLogInfo toCopy) : base()
		{
			Type = toCopy.Type != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
			Decoration = toCopy.Decoration != null ? (MValueChangeInfo) Activator.CreateInstance(toCopy.Decoration.GetType(), toCopy.Decoration) : null;
			// The list is new, but its elements are the source's instances. toCopy.Labels must not
			// be null, or the List constructor throws ArgumentNullException.
			Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);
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
