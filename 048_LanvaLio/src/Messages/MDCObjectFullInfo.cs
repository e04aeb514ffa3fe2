/*
 * Extends MDCObjectInfo with full-text hit details, path info, retention info, LTA info and a list
 * of replace records. The copy constructor handles the inherited part through base(toCopy) and
 * then these five members. Initialize chains in the same order, base setup first.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectFullInfo	:	MDCObjectInfo
	{
		#region Property -----------------------------------------------------------------------

		#region FulltextHitInfo property -------------------------------------------------------

		[JsonProperty(PropertyName = "fulltextHitInfo")]
		public MDCObjectFullTextHitInfo FulltextHitInfo { get; set; }
	
		#endregion
	
		#region PathInfo property --------------------------------------------------------------

		[JsonProperty(PropertyName = "pathInfo")]
		public MDCObjectPathInfo PathInfo { get; set; }
	
		#endregion
	
		#region RetentionInfo property ---------------------------------------------------------

		[JsonProperty(PropertyName = "retentionInfo")]
		public MDCObjectRetentionInfo RetentionInfo { get; set; }
	
		#endregion
	
		#region LtaInfo property ---------------------------------------------------------------

		[JsonProperty(PropertyName = "ltaInfo")]
		public MDCObjectLTAInfo LtaInfo { get; set; }
	
		#endregion

		#region Replaced property --------------------------------------------------------------

		/// <summary>
		/// Starts as an empty list, so a fresh instance has no replace records instead of a null
		/// list.
		/// </summary>
		[JsonProperty(PropertyName = "replaced")]
		public IList< MDCObjectReplaceInfo > Replaced { get; set; } = new List< MDCObjectReplaceInfo >();
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		public MDCObjectFullInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Each of the four single members is recreated from its runtime type, and each needs a
		/// public constructor that takes the instance. Replaced is a new list over the same
		/// MDCObjectReplaceInfo objects, so the elements are shared with the source. A null
		/// Replaced in toCopy throws ArgumentNullException.
		/// </summary>
		public MDCObjectFullInfo( MDCObjectFullInfo toCopy ) : base( toCopy )
		{
			FulltextHitInfo = toCopy.FulltextHitInfo != null ? ( MDCObjectFullTextHitInfo )Activator.CreateInstance( toCopy.FulltextHitInfo.GetType(), new object[] { toCopy.FulltextHitInfo } ) : null;
			PathInfo = toCopy.PathInfo != null ? ( MDCObjectPathInfo )Activator.CreateInstance( toCopy.PathInfo.GetType(), new object[] { toCopy.PathInfo } ) : null;
			RetentionInfo = toCopy.RetentionInfo != null ? ( MDCObjectRetentionInfo )Activator.CreateInstance( toCopy.RetentionInfo.GetType(), new object[] { toCopy.RetentionInfo } ) : null;
			LtaInfo = toCopy.LtaInfo != null ? ( MDCObjectLTAInfo )Activator.CreateInstance( toCopy.LtaInfo.GetType(), new object[] { toCopy.LtaInfo } ) : null;
			Replaced = new List< MDCObjectReplaceInfo >( toCopy.Replaced );
		}

		/// <summary>
		/// MDCObjectInfo's setup runs before this class's empty hook.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{

		}

		#endregion
	}
}
