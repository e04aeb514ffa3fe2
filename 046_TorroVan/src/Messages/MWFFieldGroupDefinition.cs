/*
 * Definition side of a field group: a list of field definitions on top of MFormFieldGroupInfo. The
 * copy constructor gives the copy its own list, but the definitions in it are the same objects.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFFieldGroupDefinition : MFormFieldGroupInfo
    {
        [JsonProperty(PropertyName = "fields")]
        public IList<MWFFieldDefinition> Fields = new List<MWFFieldDefinition>();

		public MWFFieldGroupDefinition() : base()
		{
			InitializeSpecificFields();
		}

		public MWFFieldGroupDefinition(MWFFieldGroupDefinition toCopy) : base(toCopy) 
		{
			Fields = new List<MWFFieldDefinition>(toCopy.Fields);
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
