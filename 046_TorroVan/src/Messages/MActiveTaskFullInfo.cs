/*
 * Extends the active task info message with one extra object-info payload, reusing the base copy
 * constructor and Initialize chain for every inherited field.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	[Serializable]
	public class MActiveTaskFullInfo : MActiveTaskInfo
	{
		[JsonProperty( PropertyName = "objectInfo" )]
		public MDCObjectInfo ObjectInfo;

		public MActiveTaskFullInfo() { InitializeSpecificFields(); }

		public MActiveTaskFullInfo( MActiveTaskFullInfo toCopy ) : base( toCopy )
		{
			// Cloned through its runtime type's one-argument constructor, like the inherited MCode
			// fields.
			ObjectInfo = (toCopy.ObjectInfo != null) ? (MDCObjectInfo)Activator.CreateInstance( toCopy.ObjectInfo.GetType(), toCopy.ObjectInfo ) : null;

		}

		public override void Initialize() { base.Initialize(); InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
