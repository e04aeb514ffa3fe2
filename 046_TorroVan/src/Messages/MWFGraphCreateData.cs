/*
 * Graph data for creation, adding the graph's code to MWFGraphData; the copy constructor chains
 * through MWFGraphData and MWFGraphBaseData, then rebuilds the code through its runtime type's
 * copy constructor.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFGraphCreateData : MWFGraphData
    {
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

		public MWFGraphCreateData() : base()
		{
			InitializeSpecificFields();
		}

		public MWFGraphCreateData(MWFGraphCreateData toCopy) : base(toCopy) 
		{
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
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
