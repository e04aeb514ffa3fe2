using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
	/// <summary>
	/// A attibute is described with a key and a value.
	/// </summary>
    [Serializable]
    public class MWFAttribute : IMessage
	{

		[JsonProperty(PropertyName = "attributeKey")]
        public String AttributeKey;

		[JsonProperty(PropertyName = "attributeValue")]
        public String AttributeValue;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFAttribute() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFAttribute
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFAttribute(MWFAttribute toCopy) : base()
        {
			// Strings are immutable, so copying the references is enough.
			AttributeKey = toCopy.AttributeKey;
			AttributeValue = toCopy.AttributeValue;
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
