/*
 * Describes a link to another object through the target's short info, a link category and a
 * direction string. The copy constructor rebuilds the two objects through their runtime types.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectFullLinkInfo : IMessage
	{
		[JsonProperty(PropertyName = "toObject")]
		public MDCObjectShortInfo ToObject;
		
		[JsonProperty(PropertyName = "category")]
		public MLinkCategoryInfo Category;
		
		[JsonProperty(PropertyName = "direction")]
		public string Direction;

		public static readonly string DIRECTION_OUTGOING = "O";
		public static readonly string DIRECTION_INCOMING = "I";
		/// <summary>
		/// Placed after the two constants because static initializers run in textual order.
		/// Direction is never checked against these values, so any string, null included, is stored
		/// and copied as is.
		/// </summary>
		public static readonly string[] ALL_DIRECTION = new String[]{
			DIRECTION_OUTGOING,
			DIRECTION_INCOMING,
		};
		
		public MDCObjectFullLinkInfo()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectFullLinkInfo(MDCObjectFullLinkInfo toCopy) : base()
		{
			ToObject = toCopy.ToObject != null ? (MDCObjectShortInfo) Activator.CreateInstance(toCopy.ToObject.GetType(), toCopy.ToObject) : null;
			Category = toCopy.Category != null ? (MLinkCategoryInfo) Activator.CreateInstance(toCopy.Category.GetType(), toCopy.Category) : null;
			Direction = toCopy.Direction;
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
