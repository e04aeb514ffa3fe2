/*
 * Holds one full-text search hit: an id, a nullable score, an HTML snippet, and codes for version
 * and rendition, exchanged as JSON. The copy constructor rebuilds the three codes through their
 * runtime types and copies the score and snippet directly.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectFullTextHitInfo : IMessage
	{
		[JsonProperty(PropertyName = "fulltextId")]
		public MCode FulltextId;
		
		/// <summary>
		/// Nullable, so null stays null through a copy. A value such as 0.75m is copied as the same
		/// decimal because it is a value type.
		/// </summary>
		[JsonProperty(PropertyName = "score")]
		public decimal? Score;
		
		[JsonProperty(PropertyName = "htmlSnippet")]
		public string HtmlSnippet;
		
		[JsonProperty(PropertyName = "version")]
		public MCode Version;
		
		[JsonProperty(PropertyName = "rendition")]
		public MCode Rendition;
		
		public MDCObjectFullTextHitInfo()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectFullTextHitInfo(MDCObjectFullTextHitInfo toCopy) : base()
		{
			FulltextId = toCopy.FulltextId != null ? (MCode) Activator.CreateInstance(toCopy.FulltextId.GetType(), toCopy.FulltextId) : null;
			Score = toCopy.Score;
			HtmlSnippet = toCopy.HtmlSnippet;
			Version = toCopy.Version != null ? (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
			Rendition = toCopy.Rendition != null ? (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), toCopy.Rendition) : null;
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
