/*
 * Records how an object's base properties changed: change info for the type, for each localized
 * label and for the decoration, serialized under camelCase JSON keys. Copying clones the two
 * single change entries and gives the labels a new list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectBasePropertiesLogInfo	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Type property ------------------------------------------------------------------

		[JsonProperty(PropertyName = "type")]
		public MValueChangeInfo Type { get; set; }
	
		#endregion

		#region Labels property ----------------------------------------------------------------

		[JsonProperty(PropertyName = "labels")]
		public IList< MLocalizedValueChangeInfo > Labels { get; set; } = new List< MLocalizedValueChangeInfo >();
	
		#endregion
	
		#region Decoration property ------------------------------------------------------------

		[JsonProperty(PropertyName = "decoration")]
		public MValueChangeInfo Decoration { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectBasePropertiesLogInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Type and Decoration are recreated from their runtime types. Labels is a shallow copy, so
		/// both lists share the same MLocalizedValueChangeInfo objects, and editing one entry shows
		/// up in both instances.
		/// </summary>
		public MDCObjectBasePropertiesLogInfo( MDCObjectBasePropertiesLogInfo toCopy ) 
		{
			Type = toCopy.Type != null ? ( MValueChangeInfo )Activator.CreateInstance( toCopy.Type.GetType(), new object[] { toCopy.Type } ) : null;
			Decoration = toCopy.Decoration != null ? ( MValueChangeInfo )Activator.CreateInstance( toCopy.Decoration.GetType(), new object[] { toCopy.Decoration } ) : null;
			Labels = new List< MLocalizedValueChangeInfo >( toCopy.Labels );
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
