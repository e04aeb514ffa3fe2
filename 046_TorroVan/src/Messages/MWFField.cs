/*
 * A field of a workflow field group; it adds no data to MFormField, and copying and initialization
 * both defer to the base class.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFField : MFormField
    {

		public MWFField() : base()
		{
			InitializeSpecificFields();
		}

		public MWFField(MWFField toCopy) : base(toCopy) 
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
