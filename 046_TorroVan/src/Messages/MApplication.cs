/*
 * Wraps a list of index model descriptions as a JSON message. The copy constructor builds a new
 * list over the same MIndexModelInfo items, and Initialize sets nothing.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
	[Serializable]
	public class MApplication : IMessage
	{
		[JsonProperty( PropertyName = "indexModels" )]
		public IList<MIndexModelInfo> IndexModels = new List<MIndexModelInfo>();

		public MApplication() { InitializeSpecificFields(); }

		public MApplication( MApplication toCopy )
		{
			IndexModels = new List<MIndexModelInfo>( toCopy.IndexModels );
		}

		public virtual void Initialize() { InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
