/*
 * Holds the one value a batch document update carries, its variables string, and is the base of
 * the document create and info types. Initialize is virtual, and those subclasses override it and
 * chain to it. Here both Initialize and the constructor run an empty step, so Variables starts
 * null.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportBatchDocumentUpdateData : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "variables")]
        public string Variables { get; set; }
        #endregion


        #region Constructors

        public MImportBatchDocumentUpdateData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportBatchDocumentUpdateData(MImportBatchDocumentUpdateData toCopy)
        {
            this.Variables = toCopy.Variables;
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
