/*
 * Extends the Oracle Text settings with a single file URL and reuses the parent's defaults. Each
 * constructor and Initialize run the parent's step first, then a local InitializeSpecificFields
 * that sets nothing, so FileURL starts null.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MFullTextOracleTextRemoteConfiguration : MFullTextOracleTextConfiguration
    {
        #region Constructors

        public MFullTextOracleTextRemoteConfiguration() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextOracleTextRemoteConfiguration(MFullTextOracleTextRemoteConfiguration toCopy) : base(toCopy)
        {
            // The parent copy constructor has already copied the Oracle Text fields, so only the
            // URL string is left to copy here.
            this.FileURL = toCopy.FileURL;
        }
        #endregion


        #region Public properties

        [JsonProperty(PropertyName = "fileURL")]
        public string FileURL { get; set; }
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
