/*
 * Holds eight flags that choose, for each of batch, unit, document and page, whether variables and
 * raw results are saved, each flag under its own JSON key. The constructor and Initialize set the
 * same defaults, so a new or reset object saves batch variables and document variables and nothing
 * else. The copy constructor copies all eight flags as they are and does not apply those defaults.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MWFBatchExtractionResultOptions : IMessage
    {
        public MWFBatchExtractionResultOptions()
        {
            InitializeSpecificFields();
        }

        public MWFBatchExtractionResultOptions(MWFBatchExtractionResultOptions toCopy)
        {
            SaveBatchVariables = toCopy.SaveBatchVariables;
            SaveBatchRawResults = toCopy.SaveBatchRawResults;
            SaveUnitVariables = toCopy.SaveUnitVariables;
            SaveUnitRawResults = toCopy.SaveUnitRawResults;
            SaveDocumentVariables = toCopy.SaveDocumentVariables;
            SaveDocumentRawResults = toCopy.SaveDocumentRawResults;
            SavePageVariables = toCopy.SavePageVariables;
            SavePageRawResults = toCopy.SavePageRawResults;
        }

        [JsonProperty(PropertyName = "saveBatchVariables")]
        public bool SaveBatchVariables { get; set; }

        [JsonProperty(PropertyName = "saveBatchRawResults")]
        public bool SaveBatchRawResults { get; set; }

        [JsonProperty(PropertyName = "saveUnitVariables")]
        public bool SaveUnitVariables { get; set; }

        [JsonProperty(PropertyName = "saveUnitRawResults")]
        public bool SaveUnitRawResults { get; set; }

        [JsonProperty(PropertyName = "saveDocumentVariables")]
        public bool SaveDocumentVariables { get; set; }

        [JsonProperty(PropertyName = "saveDocumentRawResults")]
        public bool SaveDocumentRawResults { get; set; }

        [JsonProperty(PropertyName = "savePageVariables")]
        public bool SavePageVariables { get; set; }

        [JsonProperty(PropertyName = "savePageRawResults")]
        public bool SavePageRawResults { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Only SaveBatchVariables and SaveDocumentVariables start true. Newtonsoft.Json builds
            // the object through this parameterless constructor, so a key missing from the JSON
            // keeps these defaults rather than false.
            SaveBatchVariables = true;
            SaveBatchRawResults = false;
            SaveUnitVariables = false;
            SaveUnitRawResults = false;
            SaveDocumentVariables = true;
            SaveDocumentRawResults = false;
            SavePageVariables = false;
            SavePageRawResults = false;
        }

        #endregion
    }
}
