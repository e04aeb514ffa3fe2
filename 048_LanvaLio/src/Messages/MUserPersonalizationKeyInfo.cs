/*
 * Extends the personalization key create data with the key's own Code. A new instance inherits the
 * Webapps and String defaults from the base constructor, and its own initializer adds nothing. The
 * copy constructor copies the base fields first, then rebuilds Code.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserPersonalizationKeyInfo : MUserPersonalizationKeyCreateData
    {
        #region Constructors

        public MUserPersonalizationKeyInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserPersonalizationKeyInfo(MUserPersonalizationKeyInfo toCopy) : base(toCopy)
        {
            // base(toCopy) has already copied the key, value, enums, names and both codes. A null
            // Code stays null.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default;
        }

        #endregion Constructors

        #region MUserPersonalizationKeyInfo Properties

        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")] public MCode Code
        { get; set; }

        #endregion MUserPersonalizationKeyInfo Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // The base reset restores Webapps and String; Code is kept.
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
