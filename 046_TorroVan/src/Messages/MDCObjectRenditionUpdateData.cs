/*
 * Carries an optional page count and binary creation data for updating a rendition, serialized
 * under "pageCount" and "data". The copy constructor copies the nullable count by value and
 * rebuilds Data through a constructor of its runtime type that takes the original.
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
    public class MDCObjectRenditionUpdateData : IMessage
    {
			// Fields
	

	[JsonProperty(PropertyName = "pageCount")]
		public Nullable<int> PageCount;

	[JsonProperty(PropertyName = "data")]
		public MBinaryContentCreateData Data;


        public MDCObjectRenditionUpdateData()
        {
            InitializeSpecificFields();
        }

        public MDCObjectRenditionUpdateData( MDCObjectRenditionUpdateData toCopy)
        {
						PageCount = toCopy.PageCount;
	Data = toCopy.Data != null ? (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), new object[] { toCopy.Data }) : null;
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
