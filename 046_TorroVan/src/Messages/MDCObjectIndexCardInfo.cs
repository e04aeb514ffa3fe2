/*
 * Extends MDCObjectShortInfo with an index card. Construction and Initialize go to
 * MDCObjectShortInfo first, then the copy constructor rebuilds IndexCard through its runtime type
 * and keeps null as null.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectIndexCardInfo : MDCObjectShortInfo
	{
		[JsonProperty(PropertyName = "indexCard")]
		public MIndexCard IndexCard;
		
		public MDCObjectIndexCardInfo()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectIndexCardInfo(MDCObjectIndexCardInfo toCopy) : base(toCopy)
		{
			IndexCard = toCopy.IndexCard != null ? (MIndexCard) Activator.CreateInstance(toCopy.IndexCard.GetType(), toCopy.IndexCard) : null;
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
