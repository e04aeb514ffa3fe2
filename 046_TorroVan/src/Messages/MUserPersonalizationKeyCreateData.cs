using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserPersonalizationKeyCreateData
    /// </summary>
    [Serializable()]
    public class MUserPersonalizationKeyCreateData : IMessage
    {

        /// <summary>
        /// Constant APPLICATION_WEBAPPS
        /// </summary>
        public static readonly string APPLICATION_WEBAPPS = "WEBAPPS";

        /// <summary>
        /// Constant APPLICATION_ADDINS
        /// </summary>
        public static readonly string APPLICATION_ADDINS = "ADDINS";

        /// <summary>
        /// Constant ALL_APPLICATION
        /// </summary>
        public static readonly string[] ALL_APPLICATION = { APPLICATION_WEBAPPS, APPLICATION_ADDINS };


        /// <summary>
        /// Constant TYPE_BOOLEAN
        /// </summary>
        public static readonly string TYPE_BOOLEAN = "BOOL";

        /// <summary>
        /// Constant TYPE_INTEGER
        /// </summary>
        public static readonly string TYPE_INTEGER = "INT";

        /// <summary>
        /// Constant TYPE_STRING
        /// </summary>
        public static readonly string TYPE_STRING = "STRING";

        /// <summary>
        /// Constant ALL_TYPE
        /// </summary>
        public static readonly string[] ALL_TYPE = { TYPE_BOOLEAN, TYPE_INTEGER, TYPE_STRING };



        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPersonalizationKeyCreateData" />.
        /// </summary>
        public MUserPersonalizationKeyCreateData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPersonalizationKeyCreateData" />.
        /// </summary>
        public MUserPersonalizationKeyCreateData(MUserPersonalizationKeyCreateData toCopy)
        {
            // Value is always held as a string, whatever Type says. Type, one of ALL_TYPE, tells
            // how that string is to be read.
            this.Key = toCopy.Key;
            this.Value = toCopy.Value;
            // User and InstanceId are cloned by their runtime type, and null stays null.
            this.User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            this.Application = toCopy.Application;
            this.Type = toCopy.Type;
            this.Dialog = toCopy.Dialog;
            this.Component = toCopy.Component;
            this.InstanceId = toCopy.InstanceId != null ? (MCode)Activator.CreateInstance(toCopy.InstanceId.GetType(), toCopy.InstanceId) : null;
        }

        /// <summary>
        /// Initialize any internal field
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize fields
            InitializeSpecificFields();
        }

        /// <summary>
        /// The defaults are a string-typed key for WEBAPPS. The copy constructor does not apply
        /// them, so copies keep the source's values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Application = APPLICATION_WEBAPPS;
            Type = TYPE_STRING;
        }
        #region Properties
       /// <summary>
        /// The key property
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key;

        /// <summary>
        /// The value property
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value;

        /// <summary>
        /// The user property
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User;

        /// <summary>
        /// The application property
        /// </summary>
        [JsonProperty(PropertyName = "application")]
        public string Application;

        /// <summary>
        /// The type property
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type;

        /// <summary>
        /// The dialog property
        /// </summary>
        [JsonProperty(PropertyName = "dialog")]
        public string Dialog;

        /// <summary>
        /// The component property
        /// </summary>
        [JsonProperty(PropertyName = "component")]
        public string Component;

        /// <summary>
        /// The instanceId property
        /// </summary>
        [JsonProperty(PropertyName = "instanceId")]
        public MCode InstanceId;

        #endregion
    }
}
