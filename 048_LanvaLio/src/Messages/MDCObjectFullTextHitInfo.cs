/*
 * Describes one full-text hit: a full-text id, a score, an HTML snippet, and version and rendition
 * codes.
 */
using System;
using Newtonsoft.Json;


namespace LanvaLio.Messages
{
	[Serializable]
	public class	MDCObjectFullTextHitInfo	:	IMessage
	{
		#region Property -----------------------------------------------------------------------

		#region FulltextId property ------------------------------------------------------------

		[JsonProperty(PropertyName = "fulltextId")]
		public MCode FulltextId { get; set; }
	
		#endregion
	
		#region Score property -----------------------------------------------------------------

		/// <summary>
		/// Nullable, so a hit without a score serializes as null rather than 0.
		/// </summary>
		[JsonProperty(PropertyName = "score")]
		public decimal? Score { get; set; }
	
		#endregion
	
		#region HtmlSnippet property -----------------------------------------------------------

		[JsonProperty(PropertyName = "htmlSnippet")]
		public string HtmlSnippet { get; set; }
	
		#endregion
	
		#region Version property ---------------------------------------------------------------

		[JsonProperty(PropertyName = "version")]
		public MCode Version { get; set; }
	
		#endregion
	
		#region Rendition property -------------------------------------------------------------

		[JsonProperty(PropertyName = "rendition")]
		public MCode Rendition { get; set; }
	
		#endregion
	
		#endregion
		#region Initialize ---------------------------------------------------------------------
		
		/// <summary>
		/// With no initializers and an empty hook, every member starts null, including Score.
		/// </summary>
		public MDCObjectFullTextHitInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The three codes are cloned from their runtime types. Score copies as a nullable value
		/// and stays null when absent. The snippet string is shared, since strings are immutable.
		/// </summary>
		public MDCObjectFullTextHitInfo( MDCObjectFullTextHitInfo toCopy ) 
		{
			FulltextId = toCopy.FulltextId != null ? ( MCode )Activator.CreateInstance( toCopy.FulltextId.GetType(), new object[] { toCopy.FulltextId } ) : null;
			Score = toCopy.Score;
			HtmlSnippet = toCopy.HtmlSnippet;
			Version = toCopy.Version != null ? ( MCode )Activator.CreateInstance( toCopy.Version.GetType(), new object[] { toCopy.Version } ) : null;
			Rendition = toCopy.Rendition != null ? ( MCode )Activator.CreateInstance( toCopy.Rendition.GetType(), new object[] { toCopy.Rendition } ) : null;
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
