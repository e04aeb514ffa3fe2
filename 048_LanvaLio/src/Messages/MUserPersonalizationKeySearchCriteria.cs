/*
 * Search criteria for personalization keys, layered on MSearchCriteria. It mirrors the fields of
 * the key create data, but Type and Application are nullable and get no default, so a new criteria
 * object has every filter null. The copy constructor lets the base copy the inherited criteria,
 * then copies the strings and nullable enums and rebuilds User and InstanceId through their
 * runtime types.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserPersonalizationKeySearchCriteria : MSearchCriteria
    {
        #region Constructors

        public MUserPersonalizationKeySearchCriteria() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Nullable enums and strings are copied as values; each MCode is rebuilt, or stays null
        /// when the source's is null.
        /// </summary>
        public MUserPersonalizationKeySearchCriteria(MUserPersonalizationKeySearchCriteria toCopy) : base(toCopy)
        {
            Key = toCopy.Key;
            Type = toCopy.Type;
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : default;
            Application = toCopy.Application;
            Dialog = toCopy.Dialog;
            Component = toCopy.Component;
            InstanceId = toCopy.InstanceId != null ? (MCode)Activator.CreateInstance(toCopy.InstanceId.GetType(), toCopy.InstanceId) : default;
        }

        #endregion Constructors

        #region MUserPersonalizationKeySearchCriteria Properties

        /// <summary>
        /// Key
        /// </summary>
        [JsonProperty(PropertyName = "key")] public string Key
        { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [JsonProperty(PropertyName = "type")] public EUserKeyType? Type
        { get; set; }

        /// <summary>
        /// User
        /// </summary>
        [JsonProperty(PropertyName = "user")] public MCode User
        { get; set; }

        /// <summary>
        /// Application
        /// </summary>
        [JsonProperty(PropertyName = "application")] public EUserKeyApplication? Application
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

        #endregion MUserPersonalizationKeySearchCriteria Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // Only the inherited criteria are reset. The key filters, including Type and
            // Application, are not restored to any default.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
        }

        #endregion Specific fields initializer
    }
}
