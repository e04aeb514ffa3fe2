/*
 * Describes a personalization key to create: key and value strings, the owning user, the
 * application and value-type enums, dialog and component names, and an instance code. New and
 * reinitialized objects get Webapps as the application and String as the type; every other field
 * starts null. The copy constructor copies strings and enums directly and rebuilds the User and
 * InstanceId codes through their runtime types. It does not apply the two defaults, so the copy
 * keeps the source's enum values.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserPersonalizationKeyCreateData : IMessage
    {
        #region Constructors

        public MUserPersonalizationKeyCreateData() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// toCopy must not be null. The fields are copied in a different order from their
        /// declarations, but none depends on another, so the order has no effect.
        /// </summary>
        public MUserPersonalizationKeyCreateData(MUserPersonalizationKeyCreateData toCopy)
        {
            Key = toCopy.Key;
            Value = toCopy.Value;
            // Each MCode is rebuilt through the constructor of its runtime type that takes the
            // source object; a null code stays null.
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : default;
            Application = toCopy.Application;
            Type = toCopy.Type;
            Dialog = toCopy.Dialog;
            Component = toCopy.Component;
            InstanceId = toCopy.InstanceId != null ? (MCode)Activator.CreateInstance(toCopy.InstanceId.GetType(), toCopy.InstanceId) : default;
        }

        #endregion Constructors

        #region MUserPersonalizationKeyCreateData Properties

        /// <summary>
        /// Key
        /// </summary>
        [JsonProperty(PropertyName = "key")] public string Key
        { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [JsonProperty(PropertyName = "value")] public string Value
        { get; set; }

        /// <summary>
        /// User
        /// </summary>
        [JsonProperty(PropertyName = "user")] public MCode User
        { get; set; }

        /// <summary>
        /// Application
        /// </summary>
        [JsonProperty(PropertyName = "application")] public EUserKeyApplication Application
        { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [JsonProperty(PropertyName = "type")] public EUserKeyType Type
        { get; set; }

        /// <summary>
        /// Dialog
        /// </summary>
        [JsonProperty(PropertyName = "dialog")] public string Dialog
        { get; set; }

        /// <summary>
        /// Component
        /// </summary>
        [JsonProperty(PropertyName = "component")] public string Component
        { get; set; }

        /// <summary>
        /// InstanceId
        /// </summary>
        [JsonProperty(PropertyName = "instanceId")] public MCode InstanceId
        { get; set; }

        #endregion MUserPersonalizationKeyCreateData Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Only Application and Type are reset. Key, Value, User, Dialog, Component and
            // InstanceId keep their values.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
            // Both enums are non-nullable, so without these lines a new object would hold each
            // enum's zero value. Initialize re-applies them on an existing object.
            Application = EUserKeyApplication.Webapps;
            Type = EUserKeyType.String;
        }

        #endregion Specific fields initializer
    }
}
