/*
 * Holds a channel's scripting settings: a relative script path and four flags, one each for before
 * unit, batch, document and page creation. The constructor and Initialize set all four flags to
 * false. The copy constructor copies the path and every flag, and because all members are strings
 * or bools, the copy is independent.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportChannelScriptingOptions : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "relativeScriptPath")]
        public string RelativeScriptPath { get; set; }

        [JsonProperty(PropertyName = "beforeUnitCreate")]
        public bool BeforeUnitCreate { get; set; }

        [JsonProperty(PropertyName = "beforeBatchCreate")]
        public bool BeforeBatchCreate { get; set; }

        [JsonProperty(PropertyName = "beforeDocumentCreate")]
        public bool BeforeDocumentCreate { get; set; }

        [JsonProperty(PropertyName = "beforePageCreate")]
        public bool BeforePageCreate { get; set; }
        #endregion


        #region Constructors

        public MImportChannelScriptingOptions()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportChannelScriptingOptions(MImportChannelScriptingOptions toCopy)
        {
            this.RelativeScriptPath = toCopy.RelativeScriptPath;
            this.BeforeUnitCreate = toCopy.BeforeUnitCreate;
            this.BeforeBatchCreate = toCopy.BeforeBatchCreate;
            this.BeforeDocumentCreate = toCopy.BeforeDocumentCreate;
            this.BeforePageCreate = toCopy.BeforePageCreate;
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // These are explicit resets. A fresh object is already all false, but Initialize on a
            // used object needs these lines to clear flags that were switched on. For example,
            // BeforePageCreate set to true goes back to false.
            this.BeforeUnitCreate = false;
            this.BeforeBatchCreate = false;
            this.BeforeDocumentCreate = false;
            this.BeforePageCreate = false;
        }
        #endregion
    }
}
