/*
 * Describes an object's type code, its localized labels and a decoration string for JSON exchange.
 * Labels has an initializer, so a newly built instance holds an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectBaseProperties	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region ObjectType property ------------------------------------------------------------

		[JsonProperty(PropertyName = "objectType")]
		public MCode ObjectType { get; set; }
	
		#endregion

		#region Labels property ----------------------------------------------------------------

		[JsonProperty(PropertyName = "labels")]
		public IList< MLocalizedDescription > Labels { get; set; } = new List< MLocalizedDescription >();
	
		#endregion
	
		#region Decoration property ------------------------------------------------------------

		[JsonProperty(PropertyName = "decoration")]
		public string Decoration { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectBaseProperties() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The type code is cloned through its runtime type. The decoration string is shared, which
		/// is enough because strings are immutable. Labels gets a new list holding the same element
		/// objects, and a null source list makes the List constructor throw ArgumentNullException.
		/// </summary>
		public MDCObjectBaseProperties( MDCObjectBaseProperties toCopy ) 
		{
			ObjectType = toCopy.ObjectType != null ? ( MCode )Activator.CreateInstance( toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType } ) : null;
			Decoration = toCopy.Decoration;
			Labels = new List< MLocalizedDescription >( toCopy.Labels );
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
