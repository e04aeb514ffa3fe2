/*
 * Bundles an object's info, create data for it and a list of index model infos for JSON exchange.
 * The copy constructor rebuilds the two single parts through their runtime types and gives the
 * copy its own list of the same MIndexModelInfo instances.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectContextUpdateIndexModelData : IMessage
	{
		[JsonProperty(PropertyName = "originalObjectInfo")]
		public MDCObjectInfo OriginalObjectInfo;
		
		[JsonProperty(PropertyName = "createData")]
		public MDCObjectCreateData CreateData;
		
		[JsonProperty(PropertyName = "indexModelsInfos")]
		public IList<MIndexModelInfo> IndexModelsInfos = new List<MIndexModelInfo>();
		
		public MDCObjectContextUpdateIndexModelData()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectContextUpdateIndexModelData(MDCObjectContextUpdateIndexModelData toCopy) : base()
		{
			OriginalObjectInfo = toCopy.OriginalObjectInfo != null ? (MDCObjectInfo) Activator.CreateInstance(toCopy.OriginalObjectInfo.GetType(), toCopy.OriginalObjectInfo) : null;
			IndexModelsInfos = new List<MIndexModelInfo>(toCopy.IndexModelsInfos);
			// For an MDCObjectCreateData value, Activator reaches
			// MDCObjectCreateData(MDCObjectCreateData). That constructor chains to
			// MDCObjectBaseCreateData's copy constructor before it rebuilds BinaryContent.
			CreateData = toCopy.CreateData != null ? (MDCObjectCreateData) Activator.CreateInstance(toCopy.CreateData.GetType(), toCopy.CreateData) : null;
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
