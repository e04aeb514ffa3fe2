/*
 * Groups a source object code, an UpdateSource flag and a list of page numbers as the options of a
 * cut request.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectCutOptions	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region SourceObject property ----------------------------------------------------------

		[JsonProperty(PropertyName = "sourceObject")]
		public MCode SourceObject { get; set; }
	
		#endregion
	
		#region UpdateSource property ----------------------------------------------------------

		[JsonProperty(PropertyName = "updateSource")]
		public bool UpdateSource { get; set; }
	
		#endregion
	
		#region PageNumbers property -----------------------------------------------------------

		/// <summary>
		/// Starts empty rather than null. The serializer writes an empty list as [].
		/// </summary>
		[JsonProperty(PropertyName = "pageNumbers")]
		public IList< MInteger > PageNumbers { get; set; } = new List< MInteger >();
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectCutOptions() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// UpdateSource is a bool and copies by value. PageNumbers is a new list that reuses the
		/// same MInteger objects, so changing one of those objects alters both instances.
		/// </summary>
		public MDCObjectCutOptions( MDCObjectCutOptions toCopy ) 
		{
			SourceObject = toCopy.SourceObject != null ? ( MCode )Activator.CreateInstance( toCopy.SourceObject.GetType(), new object[] { toCopy.SourceObject } ) : null;
			UpdateSource = toCopy.UpdateSource;
			PageNumbers = new List< MInteger >( toCopy.PageNumbers );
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
