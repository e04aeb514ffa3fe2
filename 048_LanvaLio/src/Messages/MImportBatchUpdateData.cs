/*
 * Carries the single field a batch update sends, its variables string. It is
 * MImportBatchCreateData without the job and path. The constructor and Initialize run an empty
 * step, so Variables starts null, and the copy constructor copies that one string.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportBatchUpdateData : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "variables")]
        public string Variables { get; set; }
        #endregion


        #region Constructors

        public MImportBatchUpdateData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportBatchUpdateData(MImportBatchUpdateData toCopy)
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
