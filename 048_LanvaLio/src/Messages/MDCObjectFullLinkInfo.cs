/*
 * Describes a link from an object: the short info of the object it points to, the link category
 * and an ELinkDirection value.
 */
using System;
using Newtonsoft.Json;

using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectFullLinkInfo	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region ToObject property --------------------------------------------------------------

		[JsonProperty(PropertyName = "toObject")]
		public MDCObjectShortInfo ToObject { get; set; }
	
		#endregion
	
		#region Category property --------------------------------------------------------------

		[JsonProperty(PropertyName = "category")]
		public MLinkCategoryInfo Category { get; set; }
	
		#endregion
	
		#region Direction property -------------------------------------------------------------

		/// <summary>
		/// As an enum, Direction is never null. A default instance holds the enum's zero value
		/// until it is set.
		/// </summary>
		[JsonProperty(PropertyName = "direction")]
		public ELinkDirection Direction { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectFullLinkInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// ToObject and Category are cloned from their runtime types. Direction is a value type and
		/// is copied directly.
		/// </summary>
		public MDCObjectFullLinkInfo( MDCObjectFullLinkInfo toCopy ) 
		{
			ToObject = toCopy.ToObject != null ? ( MDCObjectShortInfo )Activator.CreateInstance( toCopy.ToObject.GetType(), new object[] { toCopy.ToObject } ) : null;
			Category = toCopy.Category != null ? ( MLinkCategoryInfo )Activator.CreateInstance( toCopy.Category.GetType(), new object[] { toCopy.Category } ) : null;
			Direction = toCopy.Direction;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
