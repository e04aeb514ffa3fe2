/*
 * Adds no fields to MBaseSummaryInfo; construction, copying and Initialize all defer to the base,
 * and its own initializer step is empty.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MRecentDocumentSummaryInfo : MBaseSummaryInfo
	{
		public MRecentDocumentSummaryInfo()
		{
			InitializeSpecificFields();
		}
		public MRecentDocumentSummaryInfo(MRecentDocumentSummaryInfo toCopy) : base(toCopy)
		{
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
