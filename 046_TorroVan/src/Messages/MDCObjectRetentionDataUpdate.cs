/*
 * Extends the retention data with two flags for an update request. The copy constructor lets the
 * base copy the shared fields first and then copies both flags. Initialize resets the base part
 * and then sets both flags back to false.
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
    public class MDCObjectRetentionDataUpdate : MDCObjectRetentionData
    {
			// Fields
	

	[JsonProperty(PropertyName = "recursive")]
		public bool Recursive;

	[JsonProperty(PropertyName = "strict")]
		public bool Strict;


        public MDCObjectRetentionDataUpdate()
        {
            InitializeSpecificFields();
        }

        public MDCObjectRetentionDataUpdate( MDCObjectRetentionDataUpdate toCopy)
            : base(toCopy)
        {
					Recursive = toCopy.Recursive;
	Strict = toCopy.Strict;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
					// A fresh instance already has false here, so these assignments change state
					// only when Initialize is called on a reused object.
					Recursive = false;
	Strict = false;
        }  

    }
}
