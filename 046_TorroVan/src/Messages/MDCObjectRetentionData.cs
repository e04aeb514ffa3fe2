/*
 * Carries a document object's retention settings: a retention definition code and two optional
 * flags, where null means the flag was not given. It is the base of the retention update and
 * retention info messages. Their constructors and Initialize overrides first run this class's
 * versions, so the fields declared here are handled in one place for all three.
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
    public class MDCObjectRetentionData : IMessage
    {
			// Fields
	

	[JsonProperty(PropertyName = "retentionDefinition")]
		public MCode RetentionDefinition;

	[JsonProperty(PropertyName = "held")]
		public Nullable<bool> Held;

	[JsonProperty(PropertyName = "retVerStarted")]
		public Nullable<bool> RetVerStarted;


        public MDCObjectRetentionData()
        {
            InitializeSpecificFields();
        }

        public MDCObjectRetentionData( MDCObjectRetentionData toCopy)
        {
					RetentionDefinition = toCopy.RetentionDefinition != null ? (MCode)Activator.CreateInstance(toCopy.RetentionDefinition.GetType(), new object[] { toCopy.RetentionDefinition }) : null;
						Held = toCopy.Held;
	RetVerStarted = toCopy.RetVerStarted;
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
