/*
 * Extends MDCObjectInfo with full-text hit, path, retention and LTA info, plus a list of replace
 * records, all mapped to JSON names. Constructors and Initialize hand off to MDCObjectInfo first
 * and then handle the fields here. The copy rebuilds each single part through its runtime type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectFullInfo : MDCObjectInfo
	{
		[JsonProperty(PropertyName = "fulltextHitInfo")]
		public MDCObjectFullTextHitInfo FulltextHitInfo;
		
		[JsonProperty(PropertyName = "pathInfo")]
		public MDCObjectPathInfo PathInfo;
		
		[JsonProperty(PropertyName = "retentionInfo")]
		public MDCObjectRetentionInfo RetentionInfo;
		
		[JsonProperty(PropertyName = "ltaInfo")]
		public MDCObjectLTAInfo LtaInfo;
		
		[JsonProperty(PropertyName = "replaced")]
		public IList<MDCObjectReplaceInfo> Replaced = new List<MDCObjectReplaceInfo>();
		
		public MDCObjectFullInfo()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectFullInfo(MDCObjectFullInfo toCopy) : base(toCopy)
		{
			FulltextHitInfo = toCopy.FulltextHitInfo != null ? (MDCObjectFullTextHitInfo) Activator.CreateInstance(toCopy.FulltextHitInfo.GetType(), toCopy.FulltextHitInfo) : null;
			PathInfo = toCopy.PathInfo != null ? (MDCObjectPathInfo) Activator.CreateInstance(toCopy.PathInfo.GetType(), toCopy.PathInfo) : null;
			RetentionInfo = toCopy.RetentionInfo != null ? (MDCObjectRetentionInfo) Activator.CreateInstance(toCopy.RetentionInfo.GetType(), toCopy.RetentionInfo) : null;
			LtaInfo = toCopy.LtaInfo != null ? (MDCObjectLTAInfo) Activator.CreateInstance(toCopy.LtaInfo.GetType(), toCopy.LtaInfo) : null;
			// Unlike the single parts, list elements aren't rebuilt: the copy's list holds the
			// same MDCObjectReplaceInfo instances. A null toCopy.Replaced throws
			// ArgumentNullException after the four fields above are already set.
			Replaced = new List<MDCObjectReplaceInfo>(toCopy.Replaced);
		}
		
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
