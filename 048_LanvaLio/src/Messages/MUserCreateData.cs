/*
 * Extends the user update data with the Code of a user being created. Both construction and
 * Initialize run the base class's setup before this class's own initializer, which assigns
 * nothing. The copy constructor lets the base copy the inherited fields before it recreates Code.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserCreateData : MUserUpdateData
    {
        #region Constructors

        public MUserCreateData() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// base(toCopy) runs first, so inherited fields are already copied when Code is rebuilt
        /// through its runtime type; a null Code stays null.
        /// </summary>
        public MUserCreateData(MUserCreateData toCopy) : base(toCopy)
        {
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default;
        }

        #endregion Constructors

        #region MUserCreateData Properties

        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")] public MCode Code
        { get; set; }

        #endregion MUserCreateData Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs first. The InitializeSpecificFields called next is this class's
            // private method, not the base's, because private methods are not overridden.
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
