/*
 * Carries the editable parts of an object class: localized labels, localized descriptions and the
 * index model code. It is the root of the class message chain, and create data and class info
 * derive from it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectClassUpdateData	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region Labels property ----------------------------------------------------------------

		[JsonProperty(PropertyName = "labels")]
		public IList< MLocalizedLabel > Labels { get; set; } = new List< MLocalizedLabel >();
	
		#endregion
	
		#region Descriptions property ----------------------------------------------------------

		[JsonProperty(PropertyName = "descriptions")]
		public IList< MLocalizedDescription > Descriptions { get; set; } = new List< MLocalizedDescription >();
	
		#endregion
	
		#region IndexModel property ------------------------------------------------------------

		[JsonProperty(PropertyName = "indexModel")]
		public MCode IndexModel { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectClassUpdateData() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Both lists are rebuilt as new lists that share their elements with the source, and the
		/// index model is cloned through its runtime type. A null list in toCopy throws
		/// ArgumentNullException.
		/// </summary>
		public MDCObjectClassUpdateData( MDCObjectClassUpdateData toCopy ) 
		{
			Labels = new List< MLocalizedLabel >( toCopy.Labels );
			Descriptions = new List< MLocalizedDescription >( toCopy.Descriptions );
			IndexModel = toCopy.IndexModel != null ? ( MCode )Activator.CreateInstance( toCopy.IndexModel.GetType(), new object[] { toCopy.IndexModel } ) : null;
		}

		/// <summary>
		/// This is the root of the Initialize chain, and derived overrides reach it through
		/// base.Initialize().
		/// </summary>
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
