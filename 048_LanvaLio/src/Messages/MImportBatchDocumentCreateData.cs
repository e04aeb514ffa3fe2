/*
 * Extends the document update data, which is a variables string, with what creating a batch
 * document also needs: a file name and the binary content. Binary starts as a new BinaryData
 * rather than null, so a freshly built instance has a content object. The copy constructor lets
 * the base copy the variables first.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;
using TorroVan.Types;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportBatchDocumentCreateData : MImportBatchDocumentUpdateData
    {
        #region Public properties

        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        [JsonProperty(PropertyName = "binary")]
        public BinaryData Binary { get; set; } = new BinaryData();
        #endregion


        #region Constructors

        public MImportBatchDocumentCreateData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportBatchDocumentCreateData(MImportBatchDocumentCreateData toCopy) : base(toCopy)
        {
            // Binary takes the source content.
            this.Filename = toCopy.Filename;
            // The value is assigned, not cloned, so the copy and the source refer to the same
            // BinaryData instance.
            this.Binary = toCopy.Binary;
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
