/*
 * Carries twelve on/off switches as a JSON message, one before and one after each of six user
 * events (create, update, delete, activate, inactivate, password update), along with a relative
 * script path. Both constructors fill every field. The default constructor sets every switch to
 * false through InitializeSpecificFields. The copy constructor reads each field from the source.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUserScriptingOptions : IMessage
    {
        public MUserScriptingOptions()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// This constructor copies field by field and needs no InitializeSpecificFields call,
        /// because every field is overwritten. The path string is shared with the source, but
        /// strings cannot change, so sharing it does not tie the two objects together.
        /// </summary>
        public MUserScriptingOptions (MUserScriptingOptions toCopy)
        {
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

        [JsonProperty(PropertyName="relativeScriptPath")]
        public string RelativeScriptPath;

        [JsonProperty(PropertyName="beforeCreate")]
        public bool BeforeCreate;

        [JsonProperty(PropertyName="afterCreate")]
        public bool AfterCreate;

        [JsonProperty(PropertyName="beforeUpdate")]
        public bool BeforeUpdate;

        [JsonProperty(PropertyName="afterUpdate")]
        public bool AfterUpdate;

        [JsonProperty(PropertyName="beforeDelete")]
        public bool BeforeDelete;

        [JsonProperty(PropertyName="afterDelete")]
        public bool AfterDelete;

        [JsonProperty(PropertyName="beforeActivate")]
        public bool BeforeActivate;

        [JsonProperty(PropertyName="afterActivate")]
        public bool AfterActivate;

        [JsonProperty(PropertyName="beforeInactivate")]
        public bool BeforeInactivate;

        [JsonProperty(PropertyName="afterInactivate")]
        public bool AfterInactivate;

        [JsonProperty(PropertyName="beforePasswordUpdate")]
        public bool BeforePasswordUpdate;

        [JsonProperty(PropertyName="afterPasswordUpdate")]
        public bool AfterPasswordUpdate;

        /// <summary>
        /// Resets the twelve switches to false. RelativeScriptPath keeps whatever value it had,
        /// because InitializeSpecificFields never touches it.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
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
    }
}
