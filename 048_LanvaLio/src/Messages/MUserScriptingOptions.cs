/*
 * Holds the user scripting settings: a relative script path and twelve flags, a before and an
 * after flag for each of create, update, delete, activate, inactivate and password update. New and
 * reinitialized objects have every flag set to false. The initializer does not touch
 * RelativeScriptPath, so it starts null and Initialize does not clear it. The copy constructor
 * copies all thirteen values directly, since they are a string and booleans.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserScriptingOptions : IMessage
    {
        #region Constructors

        public MUserScriptingOptions() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The initializer is not called here, so the copy's flags match the source exactly. A new
        /// flag needs a line both here and in InitializeSpecificFields, or copies and resets will
        /// skip it.
        /// </summary>
        public MUserScriptingOptions(MUserScriptingOptions toCopy)
        {
            // The path is copied as given; it is not checked or normalized here.
            RelativeScriptPath = toCopy.RelativeScriptPath;
            BeforeCreate = toCopy.BeforeCreate;
            AfterCreate = toCopy.AfterCreate;
            BeforeUpdate = toCopy.BeforeUpdate;
            AfterUpdate = toCopy.AfterUpdate;
            BeforeDelete = toCopy.BeforeDelete;
            AfterDelete = toCopy.AfterDelete;
            BeforeActivate = toCopy.BeforeActivate;
            AfterActivate = toCopy.AfterActivate;
            BeforeInactivate = toCopy.BeforeInactivate;
            AfterInactivate = toCopy.AfterInactivate;
            BeforePasswordUpdate = toCopy.BeforePasswordUpdate;
            AfterPasswordUpdate = toCopy.AfterPasswordUpdate;
        }

        #endregion Constructors

        #region MUserScriptingOptions Properties

        /// <summary>
        /// Relative script path
        /// </summary>
        [JsonProperty(PropertyName = "relativeScriptPath")] public string RelativeScriptPath
        { get; set; }

        /// <summary>
        /// Before create
        /// </summary>
        [JsonProperty(PropertyName = "beforeCreate")] public bool BeforeCreate
        { get; set; }

        /// <summary>
        /// After create
        /// </summary>
        [JsonProperty(PropertyName = "afterCreate")] public bool AfterCreate
        { get; set; }

        /// <summary>
        /// Before update
        /// </summary>
        [JsonProperty(PropertyName = "beforeUpdate")] public bool BeforeUpdate
        { get; set; }

        /// <summary>
        /// After update
        /// </summary>
        [JsonProperty(PropertyName = "afterUpdate")] public bool AfterUpdate
        { get; set; }

        /// <summary>
        /// Before delete
        /// </summary>
        [JsonProperty(PropertyName = "beforeDelete")] public bool BeforeDelete
        { get; set; }

        /// <summary>
        /// After delete
        /// </summary>
        [JsonProperty(PropertyName = "afterDelete")] public bool AfterDelete
        { get; set; }

        /// <summary>
        /// Before activate
        /// </summary>
        [JsonProperty(PropertyName = "beforeActivate")] public bool BeforeActivate
        { get; set; }

        /// <summary>
        /// After activate
        /// </summary>
        [JsonProperty(PropertyName = "afterActivate")] public bool AfterActivate
        { get; set; }

        /// <summary>
        /// Before inactivate
        /// </summary>
        [JsonProperty(PropertyName = "beforeInactivate")] public bool BeforeInactivate
        { get; set; }

        /// <summary>
        /// After inactivate
        /// </summary>
        [JsonProperty(PropertyName = "afterInactivate")] public bool AfterInactivate
        { get; set; }

        /// <summary>
        /// Before password update
        /// </summary>
        [JsonProperty(PropertyName = "beforePasswordUpdate")] public bool BeforePasswordUpdate
        { get; set; }

        /// <summary>
        /// After password update
        /// </summary>
        [JsonProperty(PropertyName = "afterPasswordUpdate")] public bool AfterPasswordUpdate
        { get; set; }

        #endregion MUserScriptingOptions Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets the twelve flags on an existing object; the script path is kept.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
            // A new object would already have these flags false, since that is the default for
            // bool. The assignments matter when Initialize is called on an object whose flags were
            // changed, for example one built by the copy constructor.
            BeforeCreate = false;
            AfterCreate = false;
            BeforeUpdate = false;
            AfterUpdate = false;
            BeforeDelete = false;
            AfterDelete = false;
            BeforeActivate = false;
            AfterActivate = false;
            BeforeInactivate = false;
            AfterInactivate = false;
            BeforePasswordUpdate = false;
            AfterPasswordUpdate = false;
        }

        #endregion Specific fields initializer
    }
}
