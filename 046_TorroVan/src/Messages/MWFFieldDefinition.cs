/*
 * Definition of a workflow form field; it adds nothing to MFormFieldInfo and passes copying and
 * initialization straight through to the base class.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFFieldDefinition : MFormFieldInfo
    {

		public MWFFieldDefinition() : base()
		{
			InitializeSpecificFields();
		}

		public MWFFieldDefinition(MWFFieldDefinition toCopy) : base(toCopy) 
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
