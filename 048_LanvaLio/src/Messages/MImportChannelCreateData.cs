/*
 * Extends the channel update data with a code. The base copy constructor copies the workflow,
 * labels, descriptions and scripting first, and then the code is cloned here. Initialize likewise
 * runs the base step before the empty local one.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportChannelCreateData : MImportChannelUpdateData
    {
        #region Public properties

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        #endregion


        #region Constructors

        public MImportChannelCreateData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportChannelCreateData(MImportChannelCreateData toCopy) : base(toCopy)
        {
            // A null code stays null. Otherwise the clone keeps the code's runtime type.
            this.Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
        }
        #endregion


        #region Initializations

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
