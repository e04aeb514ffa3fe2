using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserPersonalizationKeySearchCriteria
    /// </summary>
    [Serializable()]
    public class MUserPersonalizationKeySearchCriteria : MSearchCriteria
    {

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
        /// Creates a new instance of the class <see cref="MUserPersonalizationKeySearchCriteria" />.
        /// </summary>
        public MUserPersonalizationKeySearchCriteria()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPersonalizationKeySearchCriteria" />.
        /// </summary>
        public MUserPersonalizationKeySearchCriteria(MUserPersonalizationKeySearchCriteria toCopy)
            : base(toCopy)
        {
            // These constants repeat the ones in MUserPersonalizationKeyCreateData. Both sets must
            // keep the same values for the filter codes to match.
            this.Key = toCopy.Key;
            this.Type = toCopy.Type;
            // User and InstanceId are cloned by their runtime type, and null stays null.
            this.User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            this.Application = toCopy.Application;
            this.Dialog = toCopy.Dialog;
            this.Component = toCopy.Component;
            this.InstanceId = toCopy.InstanceId != null ? (MCode)Activator.CreateInstance(toCopy.InstanceId.GetType(), toCopy.InstanceId) : null;
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Unlike the create data, this sets no defaults. Application and Type start as null, so
        /// those filters are off unless they are set.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The key property
        /// </summary>
        [JsonProperty(PropertyName = "key")]
        public string Key;

        /// <summary>
        /// The type property
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type;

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
