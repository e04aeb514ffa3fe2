/*
 * Filters documents by one child object code, serialized under "child", with its class name under
 * "sdstype" through the base filter. The copy constructor rebuilds Child as a new object of its
 * runtime type, or keeps it null, and the setup step sets nothing.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using TorroVan;

namespace TorroVan.Messages
{
    [Serializable]
    public class MDCObjectSearchFilterOnChild : MDCObjectSearchFilterBase
    {

			// Fields
	

	[JsonProperty(PropertyName = "child")]
		public MCode Child;


        public MDCObjectSearchFilterOnChild()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnChild( MDCObjectSearchFilterOnChild toCopy)
            : base(toCopy)
        {
					Child = toCopy.Child != null ? (MCode)Activator.CreateInstance(toCopy.Child.GetType(), new object[] { toCopy.Child }) : null;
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
